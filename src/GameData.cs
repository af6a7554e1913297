using System;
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
        throw new NotImplementedException("part C");
    }

    public void ReducePlayerHP(int num, ObstacleBase obstacle)
    {
        throw new NotImplementedException("part C");
    }

    public void Win()
    {
        throw new NotImplementedException("part C");
    }
}
