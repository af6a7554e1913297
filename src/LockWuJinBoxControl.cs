/*
 * Controls a popup that drops in from above and slides back out, with a challenge button and a
 * quit button. Show puts it at hidePos, dims the background and tweens it down to y 80. Hide tells
 * UIController the box is hidden, resets the event layer and tweens the popup back up. HideCall
 * deactivates it when that tween completes. Back ignores presses while a tween is running.
 */
using UnityEngine;
using Holoville.HOTween.Core;

public class LockWuJinBoxControl : UIBoxBase 
{
    private float playTime = 0.3f;
    private Vector3 hidePos = new Vector3(0f, 800f, 0f);

    public override void Init()
    {

    }
    public override void Show()
    {
        this.transform.localPosition = hidePos;
        this.gameObject.SetActive(true);
        BlackBGControl.Instance.ShowBlackBG(9, playTime, 0.5f, EventLayer.UI);
        // Killing any running tween first keeps a half-finished Hide from completing and
        // deactivating the popup during Show.
        Holoville.HOTween.HOTween.Kill(transform);

        Holoville.HOTween.HOTween.To(transform, playTime, new Holoville.HOTween.TweenParms()
            .Prop("localPosition", new Vector3(0f, 80f, 0f))
            .Ease(Holoville.HOTween.EaseType.EaseOutBack));


    }
    public override void Hide()
    {
        BlackBGControl.Instance.HideBlackBG(playTime, null);
        UIController.Instance.Hide(UIBoxType.LockWuJinBox);
        EventLayerController.Instance.SetEventLayer(EventLayer.UI);
       

        Holoville.HOTween.HOTween.Kill(transform);
        Holoville.HOTween.HOTween.To(transform, playTime, new Holoville.HOTween.TweenParms()
            .Prop("localPosition", hidePos)
            .Ease(Holoville.HOTween.EaseType.EaseInBack)
            .OnComplete(new TweenDelegate.TweenCallback(HideCall)));
    }
    public override void Back()
    {
        if (Holoville.HOTween.HOTween.IsTweening(transform))
            return;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }
    void HideCall()
    {
        gameObject.SetActive(false);
    }


    void ChallengeOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // On high quality the box type is set at once, but ModelBox is shown 0.2 seconds later
        // through Invoke, which takes the method name as a string.
        if (QualitySetting.IsHighQuality)
        {
            UIController.Instance.curBoxType = UIBoxType.ModelBox;
            base.Invoke("DelayShowModelBox", 0.2f);
        }
        else
        {
            DelayShowModelBox();
        }
        PlayerData.Instance.SetGameMode("XunBao");
        MainInterfaceControl.Instance.Hide();
        Hide();
    }
    void DelayShowModelBox()
    {
        UIController.Instance.Show(UIBoxType.ModelBox);
    }
    void QuitOnClick()
    {
        Hide();
    }
}
