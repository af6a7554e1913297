/*
 * Shows and hides a confirmation panel for a shop purchase, fills its texts and icon from
 * ShopData, and animates it with HOTween. Show records the item type, fills the panel through
 * InitSureBox, tweens the panel in, and raises the event layers and the black background. Hide
 * lowers the layers again, tweens the panel away, and deactivates it once the tween finishes. The
 * two methods share hidePos and playTime: Show sets them and Hide reads hidePos.
 */
using UnityEngine;
using Holoville.HOTween;

public class SureBox : MonoBehaviour
{
    public EasyFontTextMesh TitleText;
    public EasyFontTextMesh DescText;
    public EasyFontTextMesh Present;
    public tk2dSprite GiftType;
    public tk2dTextMesh GiftCount;

    private ShopItemType buyType;

    /// <summary>
    /// Set by Show before InitSureBox reads it to decide whether the count is shown.
    /// </summary>
    private ShopItemType shopItemType;
    #region 动画
    /// <summary>
    /// Every Show and Hide path overwrites this value before use. It is also passed to the black
    /// background as its fade time.
    /// </summary>
    private float playTime = 0.4f;
    /// <summary>
    /// 默认隐藏位置
    /// </summary>
    private Vector3 hidePos = new Vector3(0, 1000, 0);
    #endregion

    /// <summary>
    /// 显示面板的入口
    /// </summary>
    public void Show(int itemId, Vector3 itemPos,ShopItemType itemType)
    {
        // Must be stored before InitSureBox runs, because InitSureBox branches on it.
        shopItemType = itemType;
        InitSureBox(itemId);
        //初始化位置
        hidePos = new Vector3(-itemPos.x, -itemPos.y + 1000, 0);
        // hidePos cancels the entry's offset and adds 1000 upward. An entry at (200, -100) gives
        // hidePos (-200, 1100, 0), which Hide later negates.
        transform.localPosition = hidePos;
        //激活
        gameObject.SetActive(true);
        //杀死动画
        HOTween.Kill(transform);

        // Any running tween is killed first, so a new Show restarts cleanly. High quality pops the
        // panel from zero scale at (-x, -y) with an elastic ease and keeps that position. Low
        // quality slides it from hidePos to the origin.
        if (QualitySetting.IsHighQuality)
        {
            playTime = 0.5f;
            transform.localScale = Vector3.zero;
            transform.localPosition = new Vector3(-itemPos.x, -itemPos.y, 0);
            HOTween.To(transform, playTime, new TweenParms()
           .Prop("localScale", Vector3.one)
           .Ease(EaseType.EaseOutElastic));
        }
        else
        {
            playTime = 0.3f;
            HOTween.To(transform, playTime, new TweenParms()
            .Prop("localPosition",Vector3.zero)
            .Ease(EaseType.EaseOutBack));
        }
        //事件层设置
        if (Application.loadedLevelName.CompareTo("PlayGameScene") == 0)
        {
            // In PlayGameScene the game's own layer controller is raised to the fourth dialog
            // layer. Other scenes set both the menu controller and the dialog camera controller to
            // the second dialog layer.
            MonoSingletonBase<GameEventLayerController>.Instance.SetEventLayer(GameEventLayerController.EventLayer.ForthDialog);
            BlackBGControl.Instance.ShowBlackBG(BlackBGControl.BlackBGSotringOrder.SureBoxInPlayScene, playTime, 0.5f, EventLayer.ThirdDialog);
        }
        else
        {
            MonoSingletonBase<EventLayerController>.Instance.SetEventLayer(EventLayer.SecondDialog);
            MonoSingletonBase<DialogCameraLayerControl>.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.SecondDialog);
            BlackBGControl.Instance.ShowBlackBG(BlackBGControl.BlackBGSotringOrder.Default, playTime, 0.5f, EventLayer.SecondDialog);
        }
    }

    /// <summary>
    /// 隐藏面板的入口
    /// </summary>
    public void Hide()
    {
        playTime = 0.3f;
        // Killing first stops a Show tween that is still running from competing with the hide
        // tween.
        HOTween.Kill(transform);

        // The panel moves to the negated hidePos, for example (200, -1100, 0) for the entry above.
        // HideCall deactivates the panel only when this tween completes.
        HOTween.To(transform, playTime, new TweenParms()
            .Prop("localPosition", -hidePos)
            .Ease(EaseType.EaseInOutBack)
            .OnComplete(this.HideCall)
            );

        //事件层设置
        if (Application.loadedLevelName.CompareTo("PlayGameScene") == 0)
        {
            // Sets each scene's layers one level below what Show set.
            MonoSingletonBase<GameEventLayerController>.Instance.SetEventLayer(GameEventLayerController.EventLayer.ThirdDialog);
            BlackBGControl.Instance.ShowBlackBG(BlackBGControl.BlackBGSotringOrder.SureBoxOutPlayScene, playTime, 0.5f,EventLayer.SecondDialog);
        }
        else
        {
            MonoSingletonBase<EventLayerController>.Instance.SetEventLayer(EventLayer.Dialog);
            MonoSingletonBase<DialogCameraLayerControl>.Instance.SetEventLayer(DialogCameraLayerControl.DialogEventLayer.Dialog);
            BlackBGControl.Instance.ShowBlackBG(BlackBGControl.BlackBGSotringOrder.Menu, playTime, 0.5f, EventLayer.UI);
        }
    }

    void HideCall()
    {
        gameObject.SetActive(false);
    }

    #region 私有方法
    /// <summary>
    /// 初始化自身的显示的值
    /// </summary>
    void InitSureBox(int itemId)
    {
        TitleText.text = ShopData.Instance.GetName(itemId);
        DescText.text = ShopData.Instance.GetDescText(itemId);
        string discount = ShopData.Instance.GetDiscountText(itemId);
        // A discount of "0" shows nothing, and item id 2 gets the 体力 suffix appended to its
        // discount text.
        if (discount.CompareTo("0") == 0)
        {
            discount = string.Empty;
        }
        else
        {
            if (itemId == 2)
            {
                discount += "体力";
            }
        }
        Present.text = discount;
        GiftType.SetSprite(ShopData.Instance.GetIconSpriteName(itemId));
        // Double-coin items have no count, so the count label is hidden and the gift text is moved
        // to (0, -43, 0).
        if (shopItemType != ShopItemType.DoubleCoin)
        {
            GiftCount.gameObject.SetActive(true);
            GiftCount.text = ShopData.Instance.GetBuyCount(itemId);
        }
        else
        {
            GiftCount.gameObject.SetActive(false);
            Present.transform.localPosition = new Vector3(0, -43, 0);
        }
    }
    #endregion

    #region 按钮回调
    void CloseButtonOnClick()
    {
        Hide();
    }
    #endregion

}
