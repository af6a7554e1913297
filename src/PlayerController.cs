using PathologicalGames;
using UnityEngine;

/// <summary>
/// The runner: runs along +z at GameData.runSpeed once the opening camera is over, changes lane
/// (x -1.8, 0, 1.8), jumps and rolls on swipes, hands each "Item"-tagged box it touches to its
/// ItemBase, and keeps the timed states of the props (shield, magnet, must-kill, a moment of
/// invincibility after a hit). A new player cannot swipe freely: the tutorial prompts the first
/// moves (NewPlayerGuide) and hands touch back when it ends.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public static PlayerController Instance;

    public enum DirectionInput
    {
        Left,
        Right,
        Up,
        Down,
    }

    public enum MustKillKind
    {
        Item,
        Skill,
    }

    [HideInInspector]
    public AnimatorManager animatorController;
    public ParticleSystem speedUpParticle;
    // Active while the new player's tutorial runs.
    public GameObject newPlayerGuideCheck;
    // Shown while the shield is up.
    public GameObject protectShield;
    // The box (ReduceHideItem) that hides the obstacles it meets while the giant form shrinks back.
    public GameObject reduceHideItem;
    public ParticleSystem getCoinParticle, getScoreParticle, getNLDouParticle, getNewPropParticle, c_xiaorenParticle;

    [HideInInspector]
    public bool isCanTouch;
    [HideInInspector]
    public bool isHitAction;
    [HideInInspector]
    public bool isReduceHideItem;
    [HideInInspector]
    public bool IsMustKillong;
    [HideInInspector]
    public MustKillKind curMustkill;
    [HideInInspector]
    public bool speedUpLooping;

    private static readonly float[] laneX = { -1.8f, 0f, 1.8f };
    private const float LaneChangeSpeed = 12f;
    private const float JumpTime = 0.8f;
    private const float JumpHeight = 2.5f;
    private const float RollTime = 0.8f;
    private const float InvincibleTime = 2f;
    private const float ReduceHideTime = 0.5f;
    private const float MagnetRange = 20f;
    // A move shorter than this on both axes is a tap, not a swipe.
    private const float SwipeMin = 10f;
    // The tutorial's prompts, one every GuideSpacing from GuideStartZ; the last one ends it.
    private static readonly GuideType[] guideOrder = { GuideType.Right, GuideType.Jump, GuideType.Roll, GuideType.Left };
    private const float GuideStartZ = 40f;
    private const float GuideSpacing = 70f;

    private int lane;
    private float actionTime;
    private float invincibleTime;
    private float reduceHideTime;
    private float magnetTime;
    private float mustKillEndZ;
    private int guideStep;
    private Vector3 downPos;
    private BoxCollider box;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Puts the player at the start in the middle lane with the selected model, standing.
    /// </summary>
    public void Init()
    {
        GameData data = MonoSingletonBase<GameData>.Instance;
        transform.position = Vector3.zero;
        transform.localScale = Vector3.one;
        lane = 1;
        actionTime = 0f;
        box = GetComponent<BoxCollider>();
        SetBoxHeight(2f);
        bool isNewPlayer = SingletonBase<PlayerData>.Instance.GetNewPlayerState();
        isCanTouch = !isNewPlayer;
        guideStep = 0;
        newPlayerGuideCheck.SetActive(isNewPlayer);
        protectShield.SetActive(false);
        StopReduceHide();
        speedUpParticle.gameObject.SetActive(false);
        Transform model = PoolManager.Pools["ModelPool"].Spawn(ModelData.Instance.GetPrefabName(data.selectedModelId), transform);
        animatorController = model.GetComponent<AnimatorManager>();
        if (animatorController == null)
        {
            animatorController = model.gameObject.AddComponent<AnimatorManager>();
        }
        animatorController.Init(true);
    }

    /// <summary>
    /// The opening camera plays; GameData.isStartRun turns true at its end and the running starts.
    /// </summary>
    public void StartRun()
    {
        CameraController.Instance.StartRun();
        animatorController.Show();
    }

    void Update()
    {
        GameData data = MonoSingletonBase<GameData>.Instance;
        if (!data.isStartRun || data.IsPause || data.isWin || data.IsDead)
        {
            return;
        }
        float dt = Time.deltaTime;
        ReadSwipe();
        Vector3 pos = transform.position;
        pos.z += data.runSpeed * dt;
        pos.x = Mathf.MoveTowards(pos.x, laneX[lane], LaneChangeSpeed * dt);
        if (actionTime > 0f)
        {
            actionTime -= dt;
            if (data.curPlayerState == PlayerState.Jump)
            {
                float f = Mathf.Clamp01(1f - actionTime / JumpTime);
                pos.y = JumpHeight * 4f * f * (1f - f);
            }
            if (actionTime <= 0f)
            {
                pos.y = 0f;
                SetBoxHeight(2f);
                if (data.curPlayerState == PlayerState.Jump || data.curPlayerState == PlayerState.Roll)
                {
                    data.CurPlayerState = PlayerState.Null;
                }
            }
        }
        transform.position = pos;
        CameraController.Instance.MoveForward();
        CheckGuide(pos.z);
        CheckTimedStates(data, pos.z, dt);
    }

    void ReadSwipe()
    {
        if (Input.GetMouseButtonDown(0))
        {
            downPos = Input.mousePosition;
        }
        if (!Input.GetMouseButtonUp(0) || !isCanTouch || isHitAction)
        {
            return;
        }
        Vector3 upPos = Input.mousePosition;
        if (Mathf.Abs(upPos.x - downPos.x) <= SwipeMin && Mathf.Abs(upPos.y - downPos.y) <= SwipeMin)
        {
            return;
        }
        float angle = GetAngle(downPos, upPos);
        if (angle > -45f && angle < 45f)
        {
            SetPlayerInput(upPos.x > downPos.x ? DirectionInput.Right : DirectionInput.Left);
        }
        else
        {
            SetPlayerInput(upPos.y > downPos.y ? DirectionInput.Up : DirectionInput.Down);
        }
    }

    /// <summary>
    /// Left and right move one lane; up jumps and down rolls when running normally (a roll cuts a
    /// jump short and a jump a roll); other states only change lanes.
    /// </summary>
    public void SetPlayerInput(DirectionInput input)
    {
        GameData data = MonoSingletonBase<GameData>.Instance;
        PlayerState state = data.curPlayerState;
        bool canAct = state == PlayerState.Null || state == PlayerState.Jump || state == PlayerState.Roll;
        switch (input)
        {
            case DirectionInput.Left:
                if (lane > 0)
                {
                    lane--;
                    animatorController.DodgeLeft();
                }
                break;
            case DirectionInput.Right:
                if (lane < laneX.Length - 1)
                {
                    lane++;
                    animatorController.DodgeRight();
                }
                break;
            case DirectionInput.Up:
                if (canAct && state != PlayerState.Jump)
                {
                    actionTime = JumpTime;
                    SetBoxHeight(2f);
                    data.CurPlayerState = PlayerState.Jump;
                    animatorController.Play("Jump");
                }
                break;
            case DirectionInput.Down:
                if (canAct && state != PlayerState.Roll)
                {
                    actionTime = RollTime;
                    transform.position = new Vector3(transform.position.x, 0f, transform.position.z);
                    SetBoxHeight(1f);
                    data.CurPlayerState = PlayerState.Roll;
                    animatorController.Play("Roll");
                }
                break;
        }
    }

    /// <summary>
    /// The swipe's angle in degrees against the screen's x axis, from -90 to 90 (a swipe to the left
    /// reads as the mirrored one to the right: up-left is negative).
    /// </summary>
    public static float GetAngle(Vector3 downPos, Vector3 upPos)
    {
        return Mathf.Atan((upPos.y - downPos.y) / (upPos.x - downPos.x)) * Mathf.Rad2Deg;
    }

    void SetBoxHeight(float height)
    {
        box.size = new Vector3(1f, height, 1f);
        box.center = new Vector3(0f, height / 2f, 0f);
    }

    void CheckGuide(float z)
    {
        if (!newPlayerGuideCheck.activeSelf || guideStep >= guideOrder.Length || z < GuideStartZ + guideStep * GuideSpacing
            || NewPlayerGuide.Instance == null)
        {
            return;
        }
        NewPlayerGuide.Instance.isFinishNewPlayerGuide = guideStep == guideOrder.Length - 1;
        NewPlayerGuide.Instance.Show(guideOrder[guideStep]);
        guideStep++;
    }

    void CheckTimedStates(GameData data, float z, float dt)
    {
        if (invincibleTime > 0f)
        {
            invincibleTime -= dt;
            if (invincibleTime <= 0f)
            {
                data.isInvincible = false;
            }
        }
        if (reduceHideTime > 0f)
        {
            reduceHideTime -= dt;
            if (reduceHideTime <= 0f)
            {
                StopReduceHide();
            }
        }
        if (IsMustKillong && z >= mustKillEndZ)
        {
            IsMustKillong = false;
            curMustkill = MustKillKind.Item;
        }
        if (speedUpLooping && !speedUpParticle.isPlaying)
        {
            speedUpParticle.Play();
        }
        if (magnetTime > 0f)
        {
            magnetTime -= dt;
            // Props ahead within range are pulled in (each once); how they fly is theirs.
            foreach (PropsBase prop in MonoSingletonBase<CreateItemGroupManage>.Instance.GetComponentsInChildren<PropsBase>())
            {
                float ahead = prop.transform.position.z - z;
                if (!prop.isUseAbsorbing && ahead >= 0f && ahead < MagnetRange)
                {
                    prop.isUseAbsorbing = true;
                    prop.UseAbsorbAnim(transform);
                }
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (!col.CompareTag("Item"))
        {
            return;
        }
        ItemBase item = col.GetComponent<ItemBase>();
        if (item != null)
        {
            item.GetItem();
        }
    }

    /// <summary>
    /// Raises the shield (the shield prop); it takes the next hit.
    /// </summary>
    public void ShowProtectShield()
    {
        protectShield.SetActive(true);
    }

    public bool CheckProtectShield()
    {
        return protectShield.activeSelf;
    }

    public void HideProtectShield()
    {
        protectShield.SetActive(false);
    }

    /// <summary>
    /// The shield breaks on the obstacle: the camera shakes and the player is safe for a moment.
    /// </summary>
    public void ProtectShieldCollisionEffect()
    {
        HideProtectShield();
        CameraFollow.Instance.ActiveShake();
        StartRemoveObstacle();
    }

    /// <summary>
    /// After a hit the player passes through obstacles for InvincibleTime seconds of running.
    /// </summary>
    public void StartRemoveObstacle()
    {
        invincibleTime = InvincibleTime;
        MonoSingletonBase<GameData>.Instance.isInvincible = true;
    }

    public void StartMagnetCheck(float time)
    {
        magnetTime = time;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.Magnet);
    }

    /// <summary>
    /// Everything touched is knocked away (MustKillCheck) for the next distance units.
    /// </summary>
    public void StartMustKillSkill(float distance)
    {
        IsMustKillong = true;
        mustKillEndZ = transform.position.z + distance;
    }

    /// <summary>
    /// The giant form (PlayerInfo times it): twice the size, on the ground.
    /// </summary>
    public void Enlarge()
    {
        actionTime = 0f;
        transform.position = new Vector3(transform.position.x, 0f, transform.position.z);
        SetBoxHeight(2f);
        transform.localScale = Vector3.one * 2f;
        MonoSingletonBase<GameData>.Instance.CurPlayerState = PlayerState.Enlarge;
    }

    /// <summary>
    /// Back to normal size; for ReduceHideTime the obstacles met are hidden instead of hurting (the
    /// ReduceHideItem box wakes up over the ones already around the player).
    /// </summary>
    public void Recovery()
    {
        transform.localScale = Vector3.one;
        isReduceHideItem = true;
        reduceHideTime = ReduceHideTime;
        reduceHideItem.SetActive(true);
        if (MonoSingletonBase<GameData>.Instance.curPlayerState == PlayerState.Enlarge)
        {
            MonoSingletonBase<GameData>.Instance.CurPlayerState = PlayerState.Null;
        }
    }

    void StopReduceHide()
    {
        isReduceHideItem = false;
        reduceHideTime = 0f;
        reduceHideItem.SetActive(false);
    }

    public void PlayAttackAction()
    {
        animatorController.Play("Attack");
    }

    public void PlayGetCoinParticle()
    {
        PlayParticle(getCoinParticle);
    }

    public void PlayGetScoreParticle()
    {
        PlayParticle(getScoreParticle);
    }

    public void PlayGetNLDouParticle()
    {
        PlayParticle(getNLDouParticle);
    }

    public void PlayGetNewPropParticle()
    {
        PlayParticle(getNewPropParticle);
    }

    public void PlayC_xiaorenParticle()
    {
        PlayParticle(c_xiaorenParticle);
    }

    void PlayParticle(ParticleSystem particle)
    {
        particle.gameObject.SetActive(true);
        particle.Play();
    }
}
