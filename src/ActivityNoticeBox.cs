/*
 * Tracks and animates the activity notice box. Awake compares the saved notice date with
 * SigninBox.Today() to set isNeedToShow. Show stamps today's date, dims the screen and slides the
 * box down from above to the centre. Hide undims, tells UIController the box is hidden, slides it
 * further down and deactivates it when the tween ends. Back ignores presses while a slide is still
 * running.
 */
using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// The activity notice, shown once a day on coming back to the menu (PlayerData's
/// LastActivityNoticeDate).
/// </summary>
public class ActivityNoticeBox : UIBoxBase
{
    public static ActivityNoticeBox Instance;

    [HideInInspector]
    public bool isNeedToShow;

    private float playTime = 0.3f;
    private Vector3 hidePos = new Vector3(0, 1000, 0);

    void Awake()
    {
        Instance = this;
        // Worked out once on waking; Show clears it, so it stays false for the rest of the scene.
        isNeedToShow = PlayerData.Instance.GetLastActivityNoticeDate() != SigninBox.Today();
    }

    public override void Init()
    {
    }

    public override void Show()
    {
        // The date is saved on showing, not on closing, so a later Awake on the same day finds it
        // matching.
        PlayerData.Instance.SetLastActivityNoticeDate(SigninBox.Today());
        isNeedToShow = false;
        transform.localPosition = hidePos;
        gameObject.SetActive(true);
        BlackBGControl.Instance.ShowBlackBG(19, playTime, 0.5f, EventLayer.UI);
        HOTween.Kill(transform);
        HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", Vector3.zero).Ease(EaseType.EaseOutBack));
    }

    public override void Hide()
    {
        BlackBGControl.Instance.HideBlackBG(playTime, null);
        UIController.Instance.Hide(UIBoxType.ActivityNoticeBox);
        HOTween.Kill(transform);
        // The box leaves to the opposite side, (0, -1000, 0); HideCall deactivates it only after
        // the slide finishes.
        HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", -hidePos).Ease(EaseType.EaseInBack).OnComplete(HideCall));
    }

    public override void Back()
    {
        // This keeps a second press from restarting Hide halfway through a slide.
        if (HOTween.IsTweening(transform))
            return;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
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
}
