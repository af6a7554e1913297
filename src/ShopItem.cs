/*
 * Drives one shop entry. Outside code configures it through the setters, a click opens the SureBox
 * confirmation, and confirming starts a payment whose callback credits the player. SetBuyType and
 * SetGiftType fill buyType and giftType. The display setters and the payment callback all branch
 * on these two fields, so the types must be set before the text, icon and count setters run.
 * SetNumberText parses buyCount and giftCount for coin and jewel items, and PayCallBack later adds
 * exactly those stored amounts to PlayerData. The permanent double-coin check against PlayerData
 * is repeated in the button text, the click handler and the success path.
 */
using UnityEngine;
using Holoville.HOTween;

public class ShopItem : MonoBehaviour
{
    #region 变量控件引用
    public GameObject DiscountGO;
    public EasyFontTextMesh DiscountText;
    public EasyFontTextMesh PowerText;
    public EasyFontTextMesh BuyButtonText;
    public tk2dSprite IconSprite;

    public GameObject DoubleCoin;

    public GameObject CoinGiftCount;
    public GameObject JewelGiftCount;
    public GameObject JewelCount;
    #endregion

    #region 变量
    /// <summary>
    /// Parsed in SetNumberText only for Coin and Jewel items. PayCallBack credits this amount of
    /// the bought currency.
    /// </summary>
    private int buyCount;
    /// <summary>
    /// Credited by the gift switch in PayCallBack, and added to buyCount in the purchase analytics
    /// events.
    /// </summary>
    private int giftCount;
    private int cost;
    /// <summary>
    /// Passed unchanged to the payment manager to choose the payment channel.
    /// </summary>
    private int payCodeIndex;

    private ShopItemType buyType;
    private ShopItemType giftType;
    #endregion

    public SureBox SureBoxScr;

    [HideInInspector]
    public int ItemId;

    /// <summary>
    /// 设置礼物类型的文本
    /// </summary>
    public void SetDiscountText(string text)
    {
        // A discount string of exactly "0" means there is no gift, so the whole discount badge is
        // hidden. Any other text shows the badge.
        if (text.CompareTo("0") == 0)
        {
            DiscountGO.SetActive(false);
        }
        else
        {
            DiscountGO.SetActive(true);
            // Power gifts use the separate PowerText label and every other gift type uses
            // DiscountText. The other label is switched off so only one shows. This reads
            // giftType, so SetGiftType must run first.
            if (giftType == ShopItemType.Power)
            {
                DiscountText.gameObject.SetActive(false);
                PowerText.gameObject.SetActive(true);
                PowerText.text = text;
            }
            else
            {
                PowerText.gameObject.SetActive(false);
                DiscountText.gameObject.SetActive(true);
                DiscountText.text = text;
            }
        }
    }

    /// <summary>
    /// 设置购买按钮的文本
    /// </summary>
    public void SetBuyButtonText(int cost)
    {
        // When GetForeverMultipleCoin returns 1, the permanent double-coin item is already owned.
        // The button then shows the activated label instead of a price, and cost is left
        // unchanged.
        if (buyType == ShopItemType.DoubleCoin 
            && SingletonBase<PlayerData>.Instance.GetForeverMultipleCoin() == 1)
        {
            BuyButtonText.text = "已激活";
        }
        else
        {
            this.cost = cost;
            // Stores the price and shows it with the currency suffix, for example cost 6 shows
            // "6元".
            BuyButtonText.text = cost + "元";
        }
    }

    /// <summary>
    /// 设置道具图片
    /// </summary>
    public void SetIconSprite(string name)
    {
        if (buyType == ShopItemType.DoubleCoin)
        {
            // The double-coin icon is drawn at 1.2 scale. Every other type is reset to unit scale,
            // so a repeated call on the same entry never keeps an earlier enlargement.
            IconSprite.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        else
        {
            IconSprite.scale = Vector3.one;
        }
        IconSprite.SetSprite(name);
    }

    /// <summary>
    /// 设置具体道具数量
    /// </summary>
    public void SetNumberText(string buyCount,string giftCount,string buyIconName,string giftIconName)
    {
        // Each handled case leaves exactly one of the four count panels active. A Null buy type
        // matches no case and leaves the panels and the stored counts as they were.
        switch (buyType)
        {
            case ShopItemType.DoubleCoin:
                // Double-coin items only show the text as given. The buyCount and giftCount fields
                // are not parsed in this branch.
                DoubleCoin.GetComponent<EasyFontTextMesh>().text = buyCount;
                DoubleCoin.SetActive(true);
                JewelCount.SetActive(false);
                JewelGiftCount.SetActive(false);
                CoinGiftCount.SetActive(false);
                break;
            case ShopItemType.Coin:
                // int.Parse throws on text that is not a whole number, so both strings must be
                // numeric for Coin and Jewel items. The gift count needs a number such as "0" even
                // when there is no gift.
                this.buyCount = int.Parse(buyCount);
                this.giftCount = int.Parse(giftCount);
                CoinGiftCount.transform.FindChild("BuyCountText").GetComponent<EasyFontTextMesh>().text = buyCount;
                // The gift amount is shown with a plus prefix, so "20" becomes "+20".
                CoinGiftCount.transform.FindChild("GiftCountText").GetComponent<EasyFontTextMesh>().text = "+"+giftCount;
                CoinGiftCount.transform.FindChild("BuyIconSprite").GetComponent<tk2dSprite>().SetSprite(buyIconName);
                CoinGiftCount.transform.FindChild("GiftIconSprite").GetComponent<tk2dSprite>().SetSprite(giftIconName);
                DoubleCoin.SetActive(false);
                JewelCount.SetActive(false);
                JewelGiftCount.SetActive(false);
                CoinGiftCount.SetActive(true);
                break;
            case ShopItemType.Jewel:
                this.buyCount = int.Parse(buyCount);
                this.giftCount = int.Parse(giftCount);
                // A jewel item without a gift uses the simpler JewelCount panel. With a gift it
                // uses JewelGiftCount, which also shows the gift amount and icon.
                if (giftType == ShopItemType.Null)
                {
                    JewelCount.transform.FindChild("BuyCountText").GetComponent<EasyFontTextMesh>().text = buyCount;
                    JewelCount.transform.FindChild("BuyIconSprite").GetComponent<tk2dSprite>().SetSprite(buyIconName);
                    DoubleCoin.SetActive(false);
                    JewelCount.SetActive(true);
                    JewelGiftCount.SetActive(false);
                    CoinGiftCount.SetActive(false);
                }
                else
                {
                    JewelGiftCount.transform.FindChild("BuyCountText").GetComponent<EasyFontTextMesh>().text = buyCount;
                    JewelGiftCount.transform.FindChild("GiftCountText").GetComponent<EasyFontTextMesh>().text = "+" + giftCount;
                    JewelGiftCount.transform.FindChild("BuyIconSprite").GetComponent<tk2dSprite>().SetSprite(buyIconName);
                    tk2dSprite giftSprite = JewelGiftCount.transform.FindChild("GiftIconSprite").GetComponent<tk2dSprite>();
                    giftSprite.SetSprite(giftIconName);
                    // A gift icon named exactly "power" is drawn at 0.6 scale, and any other gift
                    // icon at 0.4.
                    if (giftIconName.CompareTo("power") == 0)
                    {
                        giftSprite.scale = new Vector3(0.6f, 0.6f, 0.6f);
                    }
                    else
                    {
                        giftSprite.scale = new Vector3(0.4f, 0.4f, 0.4f);
                    }
                    DoubleCoin.SetActive(false);
                    JewelCount.SetActive(false);
                    JewelGiftCount.SetActive(true);
                    CoinGiftCount.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// 设置购买类型
    /// </summary>
    public void SetBuyType(string typeStr)
    {
        // An unrecognised string matches no case and keeps the previous buyType. Power is not
        // among the accepted buy types.
        switch (typeStr)
        {
            case "Null":
                buyType = ShopItemType.Null;
                break;
            case "DoubleCoin":
                buyType = ShopItemType.DoubleCoin;
                break;
            case "Coin":
                buyType = ShopItemType.Coin;
                break;
            case "Jewel":
                buyType = ShopItemType.Jewel;
                break;
        }
    }

    /// <summary>
    /// 设置赠送类型
    /// </summary>
    public void SetGiftType(string typeStr)
    {
        // Uses the same mapping as SetBuyType, but accepts Power in place of DoubleCoin. Unknown
        // strings leave giftType unchanged.
        switch (typeStr)
        {
            case "Null":
                giftType = ShopItemType.Null;
                break;
            case "Power":
                giftType = ShopItemType.Power;
                break;
            case "Coin":
                giftType = ShopItemType.Coin;
                break;
            case "Jewel":
                giftType = ShopItemType.Jewel;
                break;
        }
    }

    /// <summary>
    /// 设置支付标识（用于不同通道支付）
    /// </summary>
    public void SetPayCodeIndex(int index)
    {
        payCodeIndex = index;
    }

    private void BuyOnClick()
    {
        // The sound plays before the ownership check, so it is heard even when the click goes no
        // further.
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
        // Clicking a permanent double-coin item that is already owned returns without opening the
        // confirmation box.
        if (buyType == ShopItemType.DoubleCoin
            && SingletonBase<PlayerData>.Instance.GetForeverMultipleCoin() == 1)
        {
            return;
        }
        // The box gets this entry's local position for its animation start, and the buy type to
        // decide whether to show a count.
        SureBoxScr.Show(ItemId,transform.localPosition,buyType);
    }

    private void SureBuyOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
        // PayCallBack receives the payment result string, and nothing is credited before it runs.
        PayBuild.PayBuildPayManage.Instance.Pay(payCodeIndex, PayCallBack);
    }
    private void PayCallBack(string result)
    {
        // Only the exact string "Success" credits anything. Any other result just logs and leaves
        // the confirmation box open.
        if (result.CompareTo("Success") == 0)
        {
            // The box is closed before the credits are applied, in the same callback.
            SureBoxScr.Hide();
            switch (buyType)
            {
                case ShopItemType.DoubleCoin:
                    // Marks the permanent double coin as owned. The button label is then set
                    // directly below, so it matches without re-running SetBuyButtonText.
                    SingletonBase<PlayerData>.Instance.SetForeverMultipleCoin();
                    CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Purchase_DoubleCoin_forever, "用户钻石数",SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString());
                    Debug.Log(CollectInfoEvent.EventType.Purchase_DoubleCoin_forever+ "用户钻石数" + SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString());
                    BuyButtonText.text = "已激活";
                    break;
                case ShopItemType.Coin:
                    // Only buyCount is added here, because the gift is credited by the second
                    // switch. The event reports the total, so 100 bought plus 20 gifted sends
                    // "120".
                    SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Coin, buyCount);
                    CollectInfoEvent.SendEventWithCount(CollectInfoEvent.EventType.Purchase_Gold_, (buyCount + giftCount).ToString(), "用户钻石数", SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString());
                    Debug.Log(CollectInfoEvent.EventType.Purchase_Gold_ + (buyCount + giftCount).ToString() + "用户钻石数" + SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString()); 
   
                    break;
                case ShopItemType.Jewel:
                    SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Jewel, buyCount);
                    CollectInfoEvent.SendEventWithCount(CollectInfoEvent.EventType.Purchase_Jewel_, (buyCount + giftCount).ToString(), "用户钻石数", SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString());
                    Debug.Log(CollectInfoEvent.EventType.Purchase_Jewel_+ (buyCount + giftCount).ToString() + "用户钻石数" + SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString()); 

                    break;
            }
            // Runs after the purchase switch for every buy type. It adds giftCount to the currency
            // or strength that giftType names, and Null adds nothing.
            switch (giftType)
            {
                case ShopItemType.Null:
                    break;
                case ShopItemType.Coin:
                    SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Coin, giftCount);
                    break;
                case ShopItemType.Jewel:
                    SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Jewel, giftCount);
                    break;
                case ShopItemType.Power:
                    SingletonBase<PlayerData>.Instance.AddStrength(giftCount);
                    break;
            }
        }
        else 
        {
            Debug.Log("Fail");
        }
    }
}
