/*
 * Controls the help panel. Init fills its text from HelpData, and Show slides the panel from x =
 * 1000 to the origin over a dimmed background. Hide slides it out to x = -1000 and then turns it
 * off. Back and the close button both hide it and reopen the settings box.
 */
using UnityEngine;
using Holoville.HOTween;

public class HelpBoxControl : UIBoxBase {
    public TextMesh HelpContent;
    public tk2dUIScrollableArea ScrollableArea;

    float playTime = 0.4f;
    Vector3 hidePos = new Vector3(1000, 0, 0);

    public override void Init()
    {
        SetHelpContent();
    }
    public override void Show()
    {
        transform.localPosition = hidePos;
        gameObject.SetActive(true);

        BlackBGControl.Instance.ShowBlackBG(9, playTime, 0.5f, EventLayer.UI);

        HOTween.To(transform, playTime,
            new TweenParms()
            .Prop("localPosition", new Vector3(0, 0, 0))
            .Ease(Holoville.HOTween.EaseType.EaseInOutBack)
            );
    }
    public override void Hide()
    {
        BlackBGControl.Instance.HideBlackBG(playTime, null);
        UIController.Instance.Hide(UIBoxType.HelpBox);
        MonoSingletonBase<EventLayerController>.Instance.SetEventLayer(EventLayer.UI);
        HOTween.To(transform, playTime,
            new TweenParms()
            .Prop("localPosition", -hidePos)
            .Ease(Holoville.HOTween.EaseType.EaseInOutBack)
            .OnComplete(HideCall)
            );
    }
    public override void Back()
    {
        // Ignores Back while a slide tween is running, so a second press cannot start Hide again
        // mid-animation.
        if (HOTween.IsTweening(transform))
        { return; }

        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        Hide();
        UIController.Instance.Show(UIBoxType.SettingBox);
    }

    /// <summary>
    /// Runs only after the exit slide completes, so the settings box buttons come back and the
    /// panel deactivates once it has moved away.
    /// </summary>
    void HideCall()
    {
        SettingBoxControl.Instance.SetBtEnable();
        gameObject.SetActive(false);
    }

    void SetHelpContent()
    {
        string content = string.Empty;
        int count = HelpData.Instance.GetHelpDataItemCount();

        // Items are read with 1-based indexes and joined with a newline between them and none
        // after the last. Three items give "a\nb\nc", and a count of 0 leaves the text empty.
        for (int index = 1; index <= count; index++)
        {
            content += HelpData.Instance.GetHelpDataItem(index);
            if (index < count)
                content += '\n';
        }

        HelpContent.text = content;

        HelpContent.transform.GetComponent<TextLayerWithEnter>().ApplyNow = true;
        HelpContent.transform.GetComponent<TextLayerWithEnter>().ApplyWordEffect();
        ScrollableArea.ContentLength = HelpContent.text.Length;

    }
    private void CloseBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);

        Hide();
        UIController.Instance.Show(UIBoxType.SettingBox);
    }
}
