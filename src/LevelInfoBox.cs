using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// The selected level's details (name, goal, strength cost, drops, the award of one, two and three
/// stars); its start button spends the strength and loads the run, coming back to the level list.
/// </summary>
public class LevelInfoBox : UIBoxBase
{
    public EasyFontTextMesh levelName;
    public EasyFontTextMesh missionText;
    public EasyFontTextMesh expendPower;
    // The drops' icons in Item1, Item2 ...; under Star1 to Star3 each award's icon and its Count.
    public Transform dropItems;
    public Transform starAwards;

    private float playTime = 0.3f;
    private Vector3 hidePos = new Vector3(0, 1000, 0);

    public override void Init()
    {
    }

    public override void Show()
    {
        int level = PlayerData.Instance.GetSelectedLevel();
        int missionId = LevelData.Instance.GetMissionId(level);
        levelName.text = LevelData.Instance.GetLevelName(level);
        missionText.text = MissionData.Instance.GetMissionDesc(missionId) + " " + LevelData.Instance.GetLevelTargetCountArr(level)[0];
        expendPower.text = LevelData.Instance.GetExpendPower(level).ToString();
        ShowItems(dropItems, LevelData.Instance.GetLevelDiaoluoStr(level));
        for (int star = 1; star <= 3; star++)
        {
            ShowItems(starAwards.Find("Star" + star), LevelData.Instance.GetLevelAwardStarStr(star, level));
        }
        transform.localPosition = hidePos;
        gameObject.SetActive(true);
        BlackBGControl.Instance.ShowBlackBG(19, playTime, 0.5f, EventLayer.UI);
        HOTween.Kill(transform);
        HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", Vector3.zero).Ease(EaseType.EaseOutBack));
    }

    /// <summary>
    /// Entries "name=type=icon" or "name=type=icon=count", joined by '|', into the children Item1,
    /// Item2 ...; the slots left over are hidden.
    /// </summary>
    void ShowItems(Transform items, string str)
    {
        string[] entries = str.Split('|');
        for (int i = 1; i <= items.childCount; i++)
        {
            Transform item = items.Find("Item" + i);
            item.gameObject.SetActive(i <= entries.Length);
            if (i > entries.Length)
                continue;
            string[] award = entries[i - 1].Split('=');
            item.GetComponent<tk2dSprite>().SetSprite(award[2]);
            if (award.Length > 3)
                item.Find("Count").GetComponent<tk2dTextMesh>().text = "X" + award[3];
        }
    }

    public override void Hide()
    {
        BlackBGControl.Instance.HideBlackBG(playTime, null);
        UIController.Instance.Hide(UIBoxType.LevelInfoBox);
        HOTween.Kill(transform);
        HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", -hidePos).Ease(EaseType.EaseInBack).OnComplete(HideCall));
    }

    // The level list lies under it, so it becomes the current box again first.
    public override void Back()
    {
        if (HOTween.IsTweening(transform))
            return;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        UIController.Instance.Show(UIBoxType.DuplicateBox);
        Hide();
    }

    void HideCall()
    {
        gameObject.SetActive(false);
    }

    void CloseOnClick()
    {
        Back();
    }

    void StartOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        PlayerData data = PlayerData.Instance;
        data.ReduceStrength(LevelData.Instance.GetExpendPower(data.GetSelectedLevel()));
        data.SetGameMode(PlayerData.GameMode.XunBao.ToString());
        data.SaveData();
        LoadingPage.Instance.showUIBoxType = UIBoxType.DuplicateBox;
        LoadingPage.Instance.LoadScene("PlayGameScene");
    }
}
