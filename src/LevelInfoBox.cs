using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// The selected level's details (name, goal, strength cost); its start button spends the strength
/// and loads the run, coming back to the level list.
/// </summary>
public class LevelInfoBox : UIBoxBase
{
    public EasyFontTextMesh levelName;
    public EasyFontTextMesh missionText;
    public EasyFontTextMesh expendPower;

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
        transform.localPosition = hidePos;
        gameObject.SetActive(true);
        BlackBGControl.Instance.ShowBlackBG(19, playTime, 0.5f, EventLayer.UI);
        HOTween.Kill(transform);
        HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", Vector3.zero).Ease(EaseType.EaseOutBack));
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
