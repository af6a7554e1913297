using System.Collections;
using UnityEngine;

/// <summary>
/// An obstacle of the item groups. A touch runs the checks in order (as MBridge spells them out):
/// enlarged (knocked away), reduce-hide (hidden), invincible, no damage, shield (hidden, the shield
/// breaks), inactive; else the player is hurt. The fly-away values default to the ones the knocking
/// obstacles set; a prefab may give others.
/// </summary>
public class ObstacleBase : ItemBase
{
    public Vector3 attackedDirect = new Vector3(0, 0.259f, 0.966f);
    public Vector3 rotateDirect;
    public float attackedSpeed = 80;
    public float flytime = 2;
    public int reducePlayerHP;
    public bool isActive = true;

    Vector3 startPos;
    Quaternion startRot;
    float startFlytime;
    bool startActive;

    public override void GetItem()
    {
        GameData data = MonoSingletonBase<GameData>.Instance;
        if (data.CurPlayerState == PlayerState.Enlarge)
        {
            AudioManger.Instance.PlaySound(AudioManger.SoundName.BigHit);
            BeAttackedAnimation();
            return;
        }
        if (PlayerController.Instance.isReduceHideItem)
        {
            gameObject.SetActive(false);
            return;
        }
        if (data.isInvincible || reducePlayerHP <= 0)
        {
            return;
        }
        if (PlayerController.Instance.CheckProtectShield())
        {
            gameObject.SetActive(false);
            PlayerController.Instance.ProtectShieldCollisionEffect();
            PlayObstacleSound();
            return;
        }
        if (!isActive)
        {
            return;
        }
        IsHertPlayer = true;
        data.ReducePlayerHP(reducePlayerHP, this);
        PlayObstacleSound();
        if (HurtEffect.Instance != null)
        {
            HurtEffect.Instance.Show();
        }
        if (data.PlayerHP > 0)
        {
            PlayerController.Instance.StartRemoveObstacle();
        }
    }

    public override void PlayItemAnimation()
    {
    }

    /// <summary>
    /// Keeps the start (position, rotation, fly time, active) that Reset goes back to.
    /// </summary>
    public override void Init()
    {
        startPos = transform.localPosition;
        startRot = transform.localRotation;
        startFlytime = flytime;
        startActive = isActive;
    }

    public override void Reset()
    {
        StopAllCoroutines();
        transform.localPosition = startPos;
        transform.localRotation = startRot;
        flytime = startFlytime;
        isActive = startActive;
        IsHertPlayer = false;
        isShown = false;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Knocked away: flies along attackedDirect at attackedSpeed, turning by rotateDirect a second,
    /// for flytime seconds of play, then hides. Counts as a kill.
    /// </summary>
    public virtual void BeAttackedAnimation()
    {
        if (!gameObject.activeInHierarchy || !isActive)
        {
            return;
        }
        isActive = false;
        MonoSingletonBase<GameData>.Instance.KillLittleCount++;
        StartCoroutine(FlyAway());
    }

    IEnumerator FlyAway()
    {
        float time = flytime;
        while (time > 0)
        {
            if (!MonoSingletonBase<GameData>.Instance.IsPause)
            {
                time -= Time.deltaTime;
                transform.Translate(attackedDirect * attackedSpeed * Time.deltaTime, Space.World);
                transform.Rotate(rotateDirect * Time.deltaTime);
            }
            yield return 0;
        }
        gameObject.SetActive(false);
    }

    public void PlayObstacleSound()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.Hit);
    }

    /// <summary>
    /// Must-kill clears the obstacle out of the way: it is knocked away.
    /// </summary>
    public override void MustKillEffect(PlayerController.MustKillKind mustKind)
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        AudioManger.Instance.PlaySound(AudioManger.SoundName.BigHit);
        BeAttackedAnimation();
    }
}
