using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// The menu's hero box: the selected hero's upgrade panel and the badge counting the achievement
/// rewards that can be claimed now.
/// </summary>
public class ModelBox : UIBoxBase
{
    public static ModelBox Instance;
    public UpgradePart upgradePart;
    // UpgradePart asks it for coins or jewels the player lacks.
    public GameGiftBox giftBox;
    public GameObject achieveCountTip;
    public tk2dTextMesh achieveCountText;

    private float playTime = 0.4f;
    private Vector3 hidePos = new Vector3(0, 1000, 0);

    public override void Init()
    {
        Instance = this;
        giftBox.Init();
        upgradePart.Init(SingletonBase<PlayerData>.Instance.GetSelectedModel());
        // UpgradePart raises the hero in the save; the panel then shows the next level's cost.
        SingletonBase<PlayerData>.Instance.UpdateModelChangeEvent += UpgradeModel;
        ShowTotalAchieveCount();
    }

    void OnDestroy()
    {
        SingletonBase<PlayerData>.Instance.UpdateModelChangeEvent -= UpgradeModel;
    }

    void UpgradeModel(int modelId)
    {
        upgradePart.Init(SingletonBase<PlayerData>.Instance.GetSelectedModel());
    }

    public override void Show()
    {
        transform.localPosition = hidePos;
        gameObject.SetActive(true);
        BlackBGControl.Instance.ShowBlackBG(19, 0.4f, 0.5f, EventLayer.UI);
        HOTween.Kill(transform);
        playTime = QualitySetting.IsHighQuality ? 0.5f : 0.3f;
        HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", Vector3.zero).Ease(EaseType.EaseOutBack));
        ShowTotalAchieveCount();
    }

    public override void Hide()
    {
        BlackBGControl.Instance.HideBlackBG(0.3f, null);
        UIController.Instance.Hide(UIBoxType.ModelBox);
        EventLayerController.Instance.SetEventLayer(EventLayer.UI);
        HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", -hidePos).Ease(EaseType.EaseInOutBack).OnComplete(HideCall));
    }

    void HideCall()
    {
        gameObject.SetActive(false);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }

    // The hero is chosen: the level list in the level mode, else the endless run (level 99) at once,
    // or the shop when the strength it costs is lacking.
    void StartOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        PlayerData data = SingletonBase<PlayerData>.Instance;
        if (!data.IsWuJinGameMode())
        {
            UIController.Instance.Show(UIBoxType.DuplicateBox);
            Hide();
            return;
        }
        int cost = LevelData.Instance.GetExpendPower(99);
        if (data.GetStrength() < cost)
        {
            ShopManage.Instance.SetBackType(UIBoxType.ModelBox);
            UIController.Instance.Show(UIBoxType.ShopBox);
            return;
        }
        data.ReduceStrength(cost);
        data.SaveData();
        LoadingPage.Instance.showUIBoxType = UIBoxType.MainInterface;
        LoadingPage.Instance.LoadScene("PlayGameScene");
    }

    public void ShowTotalAchieveCount()
    {
        int count = AchievementBox.Instance == null ? 0 : AchievementBox.Instance.GetTotalAchieveCount();
        achieveCountTip.SetActive(count > 0);
        achieveCountText.text = count.ToString();
    }
}
