using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// The end-of-run screen. When it is shown after a win (UIManager.Win) or after the player gives up
/// the revive (RebornBox), it keeps the run's results in PlayerData and saves them, shows them, and
/// offers the end-of-level gift (GamePayBox); its buttons stay off until that box is gone
/// (payBoxHide).
/// </summary>
public class ScoreBox : MonoBehaviour
{
    public static ScoreBox Instance;

    [HideInInspector]
    public bool payBoxHide;

    public EasyFontTextMesh TitleText;
    public tk2dTextMesh ScoreText;
    public tk2dTextMesh CoinText;
    public tk2dTextMesh DistanceText;
    // Star1 to Star3, shown up to the stars won.
    public GameObject[] Stars;
    public BoxCollider BackBtn;
    public BoxCollider AgainBtn;

    void Awake()
    {
        Instance = this;
    }

    void OnEnable()
    {
        GameData run = MonoSingletonBase<GameData>.Instance;
        if (!run.isWin && !run.IsDead)
        {
            return;
        }
        int stars = run.isWin ? MissionState.Instance.MissionAlreadyGet : 0;
        bool isRecord = KeepResults(run, stars);
        TitleText.text = run.isWin ? "挑战成功" : isRecord ? "新纪录" : "挑战失败";
        ScoreText.text = ((int)run.ScoreCount).ToString();
        CoinText.text = ((int)run.CollectCoin).ToString();
        DistanceText.text = (int)run.RunDistance + "m";
        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].SetActive(i < stars);
        }
        GameBackClickManage.Instance.CurShowType = GameBackClickManage.ShowType.Null;
        MonoSingletonBase<GameEventLayerController>.Instance.SetEventLayer(GameEventLayerController.EventLayer.Dialog);
        BlackBGControl.Instance.ShowBlackBG(30, 0.4f, 0.5f, EventLayer.UI);
        transform.localScale = Vector3.zero;
        HOTween.To(transform, 0.4f, new TweenParms().Prop("localScale", Vector3.one).Ease(EaseType.EaseOutBack));
        SetButtonDisable();
        GamePayBox.Instance.Show();
    }

    /// <summary>
    /// The run's figures go to the save: coins, score and the QiXi collected, the level's play count,
    /// and after a win its stars (the best kept; a better result grants the award of the stars
    /// reached), the next challenge level and the endless mode opened; in the endless mode the best
    /// score. True when that best score was beaten.
    /// </summary>
    bool KeepResults(GameData run, int stars)
    {
        PlayerData data = SingletonBase<PlayerData>.Instance;
        data.AddItemNum(PlayerData.ItemType.Coin, (int)run.CollectCoin);
        data.AddItemNum(PlayerData.ItemType.Score, (int)run.ScoreCount);
        data.AddItemNum(PlayerData.ItemType.HuoQiXi, run.HuoQiXiConut);
        data.AddItemNum(PlayerData.ItemType.DiQiXi, run.DiQiXiConut);
        data.AddItemNum(PlayerData.ItemType.JinQiXi, run.JinQiXiConut);
        data.AddItemNum(PlayerData.ItemType.FengQiXi, run.FengQiXiConut);
        data.AddItemNum(PlayerData.ItemType.GuangQiXi, run.GuangQiXiConut);
        bool isRecord = false;
        if (run.IsWuJingMode)
        {
            isRecord = (int)run.ScoreCount > data.GetWuJinHighestScroe();
            if (isRecord)
            {
                data.SetWuJinHighestScroe((int)run.ScoreCount);
            }
        }
        else
        {
            int level = data.GetSelectedLevel();
            data.SetLevelPlayCount();
            if (stars > data.GetLevelStarState(level))
            {
                data.SetLevelStarState(level, stars);
                AddStarAward(data, level, stars);
            }
            if (run.isWin && level == data.GetCurrentChallengeLevel())
            {
                data.SetCurrentChallengeLevel(level + 1);
            }
            if (run.isWin)
            {
                data.SetIsUnlockWuJinState(true);
            }
        }
        data.SaveData();
        MonoSingletonBase<AchievementCheckManage>.Instance.AddRunFigures();
        return isRecord;
    }

    /// <summary>
    /// The award of the stars reached (LevelData's "name=type=icon=count" entries, joined by '|').
    /// </summary>
    void AddStarAward(PlayerData data, int level, int stars)
    {
        foreach (string entry in LevelData.Instance.GetLevelAwardStarStr(stars, level).Split('|'))
        {
            string[] award = entry.Split('=');
            data.AddItemNum(award[1], int.Parse(award[3]));
        }
    }

    /// <summary>
    /// Switches the buttons off while GamePayBox is up; they come back once it sets payBoxHide.
    /// </summary>
    public void SetButtonDisable()
    {
        payBoxHide = false;
        BackBtn.enabled = false;
        AgainBtn.enabled = false;
    }

    void Update()
    {
        if (payBoxHide && !BackBtn.enabled)
        {
            BackBtn.enabled = true;
            AgainBtn.enabled = true;
        }
    }

    // Back to the level list (the main menu after the endless mode).
    void BackOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        LoadingPage.Instance.showUIBoxType = MonoSingletonBase<GameData>.Instance.IsWuJingMode ? UIBoxType.MainInterface : UIBoxType.DuplicateBox;
        LoadingPage.Instance.LoadScene("UIScene");
    }

    // The same level again for its strength, as the level box's start does; without enough, back.
    void AgainOnClick()
    {
        PlayerData data = SingletonBase<PlayerData>.Instance;
        int cost = LevelData.Instance.GetExpendPower(MonoSingletonBase<GameData>.Instance.IsWuJingMode ? 99 : data.GetSelectedLevel());
        if (data.GetStrength() < cost)
        {
            BackOnClick();
            return;
        }
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        data.ReduceStrength(cost);
        data.SaveData();
        LoadingPage.Instance.LoadScene("PlayGameScene");
    }
}
