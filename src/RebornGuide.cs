using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Points a hand at RebornBox's revive button while PlayerData's ShowRebornGuide is set; its tap is
/// that button's (the revive is paid as usual) and the guide is not shown again.
/// </summary>
public class RebornGuide : MonoBehaviour
{
    public static RebornGuide Instance;

    public Transform Hand;

    void Awake()
    {
        Instance = this;
    }

    public void Show()
    {
        gameObject.SetActive(true);
        BlackBGControl.Instance.ShowBlackBG(80, 0f, 0.8f, EventLayer.UI);
        GameEventLayerController.Instance.SetEventLayer(GameEventLayerController.EventLayer.GuideLayer);
        Hand.localPosition = new Vector3(60, -60, 0);
        HOTween.Kill(Hand);
        HOTween.To(Hand, 0.5f, new TweenParms().Prop("localPosition", new Vector3(80, -85, 0)).Loops(300, LoopType.Yoyo));
    }

    /// <summary>
    /// The hand goes with the revive offer (RebornBox).
    /// </summary>
    public void Hide()
    {
        HOTween.Kill(Hand);
        gameObject.SetActive(false);
    }

    void RebornOnClick()
    {
        SingletonBase<PlayerData>.Instance.SetShowRebornGuide(false);
        Hide();
        BlackBGControl.Instance.ShowBlackBG(30, 0f, 0.5f, EventLayer.UI);
        GameEventLayerController.Instance.SetEventLayer(GameEventLayerController.EventLayer.Dialog);
        RebornBox.Instance.SendMessage("RebornOnClick");
    }
}
