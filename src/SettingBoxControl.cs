/*
 * Slides the settings panel in from above and out below with HOTween, both over playTime, behind a
 * dimmed background. Each toggle flips its state in PlayerData and then redraws both switch
 * sprites from it. The help tap disables every child collider before opening the help box, and
 * SetBtEnable is the public way to turn them back on. Hide deactivates the panel only when its
 * slide-out tween completes.
 */
using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// The settings: sound and music switches (kept in PlayerData) and the help. Its buttons are off
/// while the help box covers it; the help box turns them back on when it has left.
/// </summary>
public class SettingBoxControl : UIBoxBase
{
    public static SettingBoxControl Instance;

    public tk2dSprite soundSprite;
    public tk2dSprite musicSprite;

    private float playTime = 0.3f;
    /// <summary>
    /// Show starts the panel here, 1000 units up, and Hide tweens it to -hidePos, so it leaves
    /// downward to (0, -1000, 0).
    /// </summary>
    private Vector3 hidePos = new Vector3(0, 1000, 0);

    void Awake()
    {
        Instance = this;
    }

    public override void Init()
    {
        ShowSwitches();
    }

    // Shown again while open (back from the help), it stays in place.
    public override void Show()
    {
        BlackBGControl.Instance.ShowBlackBG(8, playTime, 0.5f, EventLayer.UI);
        if (!gameObject.activeSelf)
        {
            transform.localPosition = hidePos;
            gameObject.SetActive(true);
            SetBtEnable();
        }
        // Killing first stops a slide-out that is still running, so its OnComplete cannot
        // deactivate the panel after this new Show.
        HOTween.Kill(transform);
        HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", Vector3.zero).Ease(EaseType.EaseOutBack));
    }

    public override void Hide()
    {
        BlackBGControl.Instance.HideBlackBG(playTime, null);
        UIController.Instance.Hide(UIBoxType.SettingBox);
        HOTween.Kill(transform);
        HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", -hidePos).Ease(EaseType.EaseInBack).OnComplete(HideCall));
    }

    public override void Back()
    {
        // While a slide is running, taps are ignored, so a second close cannot start another Hide
        // partway through the animation.
        if (HOTween.IsTweening(transform))
            return;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }

    void HideCall()
    {
        gameObject.SetActive(false);
    }

    public void SetBtEnable()
    {
        SetButtons(true);
    }

    void SetButtons(bool enable)
    {
        // Passing true also collects colliders on inactive children, so those are switched as
        // well.
        foreach (Collider button in GetComponentsInChildren<Collider>(true))
        {
            button.enabled = enable;
        }
    }

    void ShowSwitches()
    {
        soundSprite.SetSprite(PlayerData.Instance.GetSoundState() ? "sound_on" : "sound_off");
        musicSprite.SetSprite(PlayerData.Instance.GetMusicState() ? "music_on" : "music_off");
    }

    void SoundOnClick()
    {
        PlayerData.Instance.SetSoundState(!PlayerData.Instance.GetSoundState());
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        ShowSwitches();
    }

    void MusicOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        bool musicOn = !PlayerData.Instance.GetMusicState();
        PlayerData.Instance.SetMusicState(musicOn);
        if (musicOn)
            AudioManger.Instance.UnPauseMusic();
        else
            AudioManger.Instance.PauseMusic();
        ShowSwitches();
    }

    void HelpOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        SetButtons(false);
        UIController.Instance.Show(UIBoxType.HelpBox);
    }

    void CloseOnClick()
    {
        Back();
    }
}
