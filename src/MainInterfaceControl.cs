using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// The menu's main screen: its buttons stay hidden while loading and slide up once the player is in;
/// each button opens a box through UIController, and the back key asks to quit.
/// </summary>
public class MainInterfaceControl : UIBoxBase
{
    public static MainInterfaceControl Instance;

    // The main buttons, shown together.
    public GameObject buttons;

    // Set once loading is over; the start-game voice plays only after that.
    [HideInInspector]
    public bool playMusicAndSound;

    private float playTime = 0.3f;
    private Vector3 hidePos = new Vector3(0, -300, 0);

    void Awake()
    {
        Instance = this;
    }

    public override void Init()
    {
        buttons.SetActive(false);
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        ShowButton(false);
    }

    public override void Hide()
    {
        HOTween.Kill(buttons.transform);
        buttons.SetActive(false);
    }

    public override void Back()
    {
        UIController.Instance.Show(UIBoxType.QuitGameBox);
    }

    /// <summary>
    /// Slides the buttons in; nothing happens while they are already shown.
    /// </summary>
    public void ShowButton(bool isPlaySound = true)
    {
        if (buttons.activeSelf)
            return;
        buttons.transform.localPosition = hidePos;
        buttons.SetActive(true);
        HOTween.To(buttons.transform, playTime, new TweenParms().Prop("localPosition", Vector3.zero).Ease(EaseType.EaseOutBack));
        if (isPlaySound && playMusicAndSound)
        {
            AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanSayFive);
        }
    }

    void XunBaoOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        PlayerData.Instance.SetGameMode(PlayerData.GameMode.XunBao.ToString());
        Hide();
        UIController.Instance.Show(UIBoxType.ModelBox);
    }

    // The endless mode opens only once unlocked; before that its lock box offers the level mode.
    void WuJinOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        if (!PlayerData.Instance.GetIsUnlockWuJinState())
        {
            UIController.Instance.Show(UIBoxType.LockWuJinBox);
            return;
        }
        PlayerData.Instance.SetGameMode(PlayerData.GameMode.WuJin.ToString());
        Hide();
        UIController.Instance.Show(UIBoxType.ModelBox);
    }

    void SettingOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIController.Instance.Show(UIBoxType.SettingBox);
    }

    void ShopOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIController.Instance.Show(UIBoxType.ShopBox);
    }

    void AchievementOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIController.Instance.Show(UIBoxType.AchievementBox);
    }

    void TurnplateOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIController.Instance.Show(UIBoxType.NewTurnplateBox);
    }
}
