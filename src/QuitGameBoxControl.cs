/*
 * A quit-confirmation box that slides in from above over a dimmed background and slides back out
 * when dismissed. Show and Hide each tween localPosition over playTime, and Hide turns the object
 * off only when its tween finishes, through HideCall. Back ignores presses while a slide is
 * running, and confirming saves player data before quitting.
 */
using Holoville.HOTween;
using PayBuild;
using UnityEngine;

public class QuitGameBoxControl : UIBoxBase
{
    float playTime = 0.3f;
    /// <summary>
    /// Local offset 800 units above the resting point Vector3.zero, where Show's tween ends.
    /// </summary>
    Vector3 hidePos = new Vector3(0f,800f,0f);

    public override void Init()
    {
    }

    public override void Show()
    {
        PayBuildPayManage.Instance.Exit();
        // Slides down from hidePos over the dimmed menu, the way Hide takes it back.
        transform.localPosition = hidePos;
        gameObject.SetActive(true);
        BlackBGControl.Instance.ShowBlackBG(9, playTime, 0.5f, EventLayer.UI);
        HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", Vector3.zero).Ease(EaseType.EaseOutBack));
    }

    public override void Hide()
    {
        BlackBGControl.Instance.HideBlackBG(playTime, null);
        UIController.Instance.Hide(UIBoxType.QuitGameBox);
        EventLayerController.Instance.SetEventLayer(EventLayer.UI);
        // Deactivation waits for OnComplete so the box stays visible through the whole EaseInBack
        // slide out.
        HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", hidePos).Ease(EaseType.EaseInBack).OnComplete(HideCall));
    }

    public override void Back()
    {
        // Back presses are dropped while Show or Hide is still sliding the box.
        if (HOTween.IsTweening(transform))
        {
            return;
        }
        AudioManger.Instance.PlaySound (AudioManger.SoundName.ButtonClick);
        Hide();
    }
    void HideCall()
    {
        gameObject.SetActive(false);
    }
    void CancleQuitOnClick()
    {
        AudioManger.Instance.PlaySound (AudioManger.SoundName.ButtonClick);
        Hide ();
    }
    void SureQuitOnClick()
    {
        // Player data is saved first so it is written before Application.Quit ends the app.
        SingletonBase<PlayerData>.Instance.SaveData();
        PayBuildPayManage.Instance.Exit();
        Application.Quit();
    }
}
