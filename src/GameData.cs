/*
 * Holds the figures of one run on a scene singleton. Init sets speeds, HP, the coin multiple and
 * the prop-time multipliers from the saved player data and the level's rows, and clears the run
 * flags. Update then adds distance and play time each frame while the run is started and not
 * paused, won or lost, and has the missions checked. The state, road state, HP, energy, score and
 * distance properties raise their event only when the new value differs from the stored one.
 * ReducePlayerHP and Win end the run by setting IsDead or isWin, which also stops Update.
 */
using UnityEngine;

/// <summary>
/// The state of one run: speeds, HP, energy, score, coins, distance and the collection and kill
/// counters. Each figure that the UI follows raises its event when its value changes.
/// </summary>
public class GameData : MonoSingletonBase<GameData>
{
    public static float EnlargeTime = 10f;
    public static float MagnetUseTime = 10f;
    public static float MustKillDistance = 200f;

    public delegate void PlayerStateChangeHandler(PlayerState state);
    public delegate void PlayerRoadStateChangeHandler(PlayerRoadState state);
    public delegate void FloatChangeHandler(float value);

    /// <summary>
    /// Each event stays null until a listener subscribes; the setters below check for that, so a
    /// change with no listener is only stored.
    /// </summary>
    public event PlayerStateChangeHandler PlayerStateChangeEvent;
    public event PlayerRoadStateChangeHandler PlayerRoadStateChangeEvent;
    public event FloatChangeHandler PlayerHPEvent;
    // The energy as a fraction of the full bar; 1 or more is full.
    public event FloatChangeHandler PlayerEnergyEvent;
    public event FloatChangeHandler RunDistanceEvent;
    public event FloatChangeHandler ScoreCountEvent;

    public bool isStartRun;
    public bool IsPause;
    public bool isWin;
    public bool IsDead;
    public bool isInvincible;
    public bool IsWuJingMode;
    public bool IsAppearLiBao;
    public bool isInSpecialEvent;
    public bool isSpecialEventLong;
    public ItemType speicalEventType;

    public float runSpeed;
    public float origRunSpeed;
    public float maxRunSpeed;
    public float specialEventSpeed;

    public int selectedModelId;
    public int CoinMultiple = 1;
    public float WuJinHighestScore;
    /// <summary>
    /// Multiplier on a prop's time, set in Init from its upgrade level: level 1 gives 1, level 3
    /// gives 1.4.
    /// </summary>
    public float MagnetUseTimeAddPercent = 1f;
    public float EnlargeTimeAddPercent = 1f;
    public float PlayUseTime;
    public float CollectCoin;

    public int CaiXingCount;
    public int NnengLiangDouCount;
    public int ChaoRenJieZhiCount;
    public int SaiWenJieZhiCount;
    public int CollectionHongBaoCount;
    public int CollectionYuanBaoCount;
    public int CollectionWanGuanCount;
    public int CollectionHuiZhangCount;
    public int KillAiLeiWangCount;
    public int KillDinosaurCount;
    public int KillLittleCount;
    public int HuoQiXiConut;
    public int DiQiXiConut;
    public int JinQiXiConut;
    public int FengQiXiConut;
    public int GuangQiXiConut;

    /// <summary>
    /// Writing this field directly skips PlayerStateChangeEvent; only the CurPlayerState setter
    /// raises it.
    /// </summary>
    public PlayerState curPlayerState;
    public PlayerState CurPlayerState
    {
        get { return curPlayerState; }
        set
        {
            if (curPlayerState != value)
            {
                curPlayerState = value;
                if (PlayerStateChangeEvent != null)
                {
                    PlayerStateChangeEvent(value);
                }
            }
        }
    }

    private PlayerRoadState curPlayerRoadState;
    public PlayerRoadState CurPlayerRoadState
    {
        get { return curPlayerRoadState; }
        set
        {
            if (curPlayerRoadState != value)
            {
                curPlayerRoadState = value;
                if (PlayerRoadStateChangeEvent != null)
                {
                    PlayerRoadStateChangeEvent(value);
                }
            }
        }
    }

    private float playerHP;
    public float PlayerHP
    {
        get { return playerHP; }
        set
        {
            // The comparison is exact, so any float difference raises PlayerHPEvent, while setting
            // the same value again does not.
            if (playerHP != value)
            {
                playerHP = value;
                if (PlayerHPEvent != null)
                {
                    PlayerHPEvent(value);
                }
            }
        }
    }

    // Energy needed for a full bar.
    public float MaxEnergyNum = 100f;
    private float curEnergyNum;
    public float CurEnergyNum
    {
        get { return curEnergyNum; }
        set
        {
            if (curEnergyNum != value)
            {
                curEnergyNum = value;
                if (PlayerEnergyEvent != null)
                {
                    // Listeners get a fraction, e.g. 50 of a MaxEnergyNum of 100 sends 0.5;
                    // changing MaxEnergyNum alone sends nothing.
                    PlayerEnergyEvent(value / MaxEnergyNum);
                }
            }
        }
    }

    private float scoreCount;
    public float ScoreCount
    {
        get { return scoreCount; }
        set
        {
            if (scoreCount != value)
            {
                scoreCount = value;
                if (ScoreCountEvent != null)
                {
                    ScoreCountEvent(value);
                }
            }
        }
    }

    private float runDistance;
    public float RunDistance
    {
        get { return runDistance; }
        set
        {
            if (runDistance != value)
            {
                runDistance = value;
                if (RunDistanceEvent != null)
                {
                    RunDistanceEvent(value);
                }
            }
        }
    }

    public override void Init()
    {
        PlayerData data = SingletonBase<PlayerData>.Instance;
        IsWuJingMode = data.IsWuJinGameMode();
        // The endless mode plays level 99's rows.
        int level = IsWuJingMode ? 99 : data.GetSelectedLevel();
        if (!IsWuJingMode)
        {
            // The level's gift states get their place in the lists before a gift is claimed.
            data.CheckAndSetEveryLevelLiBaoSate();
            data.CheckAndSetEveryLevelScoreLiBaoSate();
        }
        // All three speeds start at the level's value and the cap is twice it, e.g. a start speed
        // of 10 gives a maxRunSpeed of 20.
        runSpeed = origRunSpeed = specialEventSpeed = LevelData.Instance.GetLevelStartRunSpeed(level);
        maxRunSpeed = origRunSpeed * 2;
        selectedModelId = data.GetSelectedModel();
        PlayerHP = ModelData.Instance.GetHP(selectedModelId);
        // Coins count double only when the saved permanent multiple flag equals 1.
        CoinMultiple = data.GetForeverMultipleCoin() == 1 ? 2 : 1;
        WuJinHighestScore = data.GetWuJinHighestScroe();
        // Each upgrade level above 1 lengthens the prop by a fifth.
        MagnetUseTimeAddPercent = 1f + 0.2f * (data.GetItemLevel(PlayerData.ItemType.Magnet) - 1);
        EnlargeTimeAddPercent = 1f + 0.2f * (data.GetItemLevel(PlayerData.ItemType.Enlarge) - 1);
        isStartRun = IsPause = isWin = IsDead = isInvincible = false;
        // Set through the properties, these raise their events only if the previous values differ.
        CurPlayerState = PlayerState.Null;
        CurPlayerRoadState = PlayerRoadState.StraightRoad;
    }

    void Update()
    {
        // Distance, play time and mission checks all wait here before the start, during a pause
        // and once the run is won or lost.
        if (!isStartRun || IsPause || isWin || IsDead)
        {
            return;
        }
        // Distance grows by speed times frame time, e.g. runSpeed 10 over a 0.02 s frame adds 0.2.
        RunDistance += runSpeed * Time.deltaTime;
        PlayUseTime += Time.deltaTime;
        SingletonBase<MissionCheckManager>.Instance.Check();
    }

    /// <summary>
    /// A hit: the camera shakes and HP drops; at 0 the player is dead and back to the running state.
    /// </summary>
    public void ReducePlayerHP(int num, ObstacleBase obstacle)
    {
        // Hits after the run has ended neither shake the camera nor change HP.
        if (IsDead || isWin)
        {
            return;
        }
        CameraFollow.Instance.ActiveShake();
        // HP is clamped at 0, e.g. 2 HP hit for 3 becomes 0, not -1, so this path never sends a
        // negative value to the HP event.
        PlayerHP = Mathf.Max(0f, PlayerHP - num);
        if (PlayerHP <= 0f)
        {
            IsDead = true;
            CurPlayerState = PlayerState.Null;
        }
    }

    public void Win()
    {
        // Only the flag is set; Update stops counting and ReducePlayerHP ignores later hits.
        isWin = true;
    }
}
