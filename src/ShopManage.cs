/*
 * Builds and animates a shop dialog of six items. Init loads the ShopItem prefab once, clones six
 * copies into a two-row grid and fills each from ShopData by id 1 to 6. Show activates the box,
 * dims the background and slides it in from above. Hide either reopens the box stored in BackType
 * or removes the dim background, resets BackType, then slides the box out downward and deactivates
 * it when the tween finishes. Awake must run before Hide, which reads everything through the
 * static Instance.
 */
using UnityEngine;
using Holoville.HOTween;

public class ShopManage : UIBoxBase
{
    public static ShopManage Instance;
    public Transform ItemContainerTran;
    public EasyFontTextMesh HintText;
    [HideInInspector]
    public UIBoxType BackType;

    int itemIndex;

    Object ShopItemObj;
    Transform ShopItemTran;
    ShopItem ShopItemScript;

    float playTime = 0.4f;
    Vector3 hidePos = new Vector3(0, 1000, 0);

    public override void Init()
    {
        if (ShopItemObj == null)
        {
            ShopItemObj = Resources.Load("UIScene/ShopItem");
        }
        // Ids 1 to 3 sit on the row at y 68 and ids 4 to 6 on the row at y -159, each at x -131, 0
        // or 131; for example i = 5 gives (0, -159).
        for (int i = 1; i <= 6; i++)
        {
            ShopItemTran = (GameObject.Instantiate(ShopItemObj) as GameObject).transform;
            ShopItemTran.parent = ItemContainerTran;
            ShopItemTran.name = "Item" + i;
            if (i < 4)
            {
                ShopItemTran.localPosition = new Vector3((i - 2) * 131, 68, 0);
            }
            else
            {
                ShopItemTran.localPosition = new Vector3((i - 5) * 131, -159, 0);
            }
            ShopItemScript = ShopItemTran.gameObject.GetComponent<ShopItem>();
            // The same 1-based id is passed to every ShopData lookup.
            ShopItemScript.ItemId = i;
            ShopItemScript.SetBuyType(ShopData.Instance.GetBuyType(i));
            ShopItemScript.SetGiftType(ShopData.Instance.GetGiftType(i));
            ShopItemScript.SetNumberText(ShopData.Instance.GetBuyCount(i), ShopData.Instance.GetGiftCount(i), ShopData.Instance.GetBuyIconName(i), ShopData.Instance.GetGiftIconName(i));
            ShopItemScript.SetDiscountText(ShopData.Instance.GetDiscountText(i));
            ShopItemScript.SetBuyButtonText(ShopData.Instance.GetCost(i));
            ShopItemScript.SetIconSprite(ShopData.Instance.GetIconSpriteName(i));
            ShopItemScript.SetPayCodeIndex(ShopData.Instance.GetPayCodeIndex(i));
        }
        // After Init, closing returns to no other box until SetBackType is called.
        BackType = UIBoxType.ShopBox;

        HintText.text = PayTipsData.Instance.GetContent((int)PayTipsType.Shop);
    }    
    //---------------------------------------------------------------商店界面打开关闭方法

    public void CloseOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }

    public override void Hide()
    {        
        // A caller that set another BackType gets its box reopened; otherwise only the dim
        // background is removed.
        if (ShopManage.Instance.BackType != UIBoxType.ShopBox)
        {
            UIController.Instance.Show(ShopManage.Instance.BackType);
        }
        else
        {
             BlackBGControl.Instance.HideBlackBG(0.5f, null);
        }
        // Resetting here means the next opening closes plainly unless SetBackType is called again.
        ShopManage.Instance.SetBackType(UIBoxType.ShopBox);
        UIController.Instance.Hide(UIBoxType.ShopBox);
        QuitAnim();
    }

    public override void Back()
    {
        Hide();
    }
    public override void Show()
    {
        gameObject.SetActive(true);

        BlackBGControl.Instance.ShowBlackBG(50, 0.5f, 0.5f, EventLayer.UI);

        EnterAnim();

        int curModelId = (PlayerData.Instance.GetSelectedModel() / 100) * 100 + 1;
        // Both clips are stopped first, so the voice line starts from the beginning instead of
        // overlapping a copy already playing.
        AudioManger.Instance.StopSound(AudioManger.SoundName.AotemanModelBox);
        AudioManger.Instance.StopSound(AudioManger.SoundName.AotemanSaySix);

        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanSaySix);
    }


    public void SetBackType(UIBoxType backType)
    {
        //需要推出box的类型
        BackType = backType;
        // The caller's box type is also stored on UIController's shopBox.
        if (backType != UIBoxType.ShopBox)
        {
            //需要从商店中返回的界面类型（不是商店exit，小于商店界面），
            UIController.Instance.shopBox.preBoxType = backType;
        }
    }


    void Awake()
    {
        Instance = this;
    }

    void EnterAnim()
    {
        // The box starts 1000 units above its resting place and tweens to zero.
        transform.localPosition = hidePos;

        // High quality uses a longer elastic ease; otherwise a shorter back ease.
        if (QualitySetting.IsHighQuality)
        {
            playTime = 0.5f;
            HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", Vector3.zero).Ease(EaseType.EaseOutElastic, 0.001f));
        }
        else
        {
            playTime = 0.3f;
            HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", Vector3.zero).Ease(EaseType.EaseInOutBack));
        }
    }
    void HideCall()
    {
        gameObject.SetActive(false);
        EventLayerController.Instance.SetEventLayer(EventLayer.UI);
    }
    void QuitAnim()
    {
        playTime = 0.3f;
        // Moves to 1000 units below; HideCall then deactivates the box and resets the event layer
        // to UI only after the tween completes.
        HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", -hidePos).Ease(EaseType.EaseInOutBack).OnComplete(HideCall));
    }
}
