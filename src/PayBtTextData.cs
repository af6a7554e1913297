/// <summary>
/// Lazily created singleton that loads labels from the Data/PayBtTextData resource through IData
/// and picks a pay-button caption. A fixed caption wins whenever the platform's buy mode is Buy or
/// Get. Otherwise the caption is read from the current carrier's column, using the button type's
/// number.
/// </summary>
public class PayBtTextData : IData {
	private static PlatformItemType platform;
    private static PayBtTextData instance;
    private PayBtTextData(){
        InitData("Data/PayBtTextData");
    }
    public static PayBtTextData Instance{
        get{
            if(instance == null)
            {
                instance = new PayBtTextData();
            }
			// The platform is refreshed on every access to Instance, not only when the singleton
			// is first created.
			platform=PlatformSetting.Instance.PlatformType;
            return instance;
        }
    }
    // 得到支付按钮文本内容
    public string GetPayBtText(PayBtType btType)
    {
		string text=string.Empty;
		// Enum values start at 1, so Shop, for example, passes 4 to GetProperty.
		int number=(int)btType;
		if(PlatformSetting.Instance.GetbuyType==GetBuyItemType.Buy){
			return "立即购买";
		}
		if(PlatformSetting.Instance.GetbuyType==GetBuyItemType.Get){
			return "立即获取";
		}
		platform=PlatformSetting.Instance.PlatformType;
        switch(platform){
			case PlatformItemType.DianXin:
            text= GetProperty("DianXinName", number);
            break;
		case PlatformItemType.YiDong:
            text= GetProperty("YiDongName", number);
			break;
		case PlatformItemType.LianTong:
            text= GetProperty("LianTongName", number);
            break;
        }
		// Platforms other than the three carriers, such as Youxijidi, fall through the switch and
		// return an empty string.
		return text;
    }
	public enum PayBtType
    {
        FirstBuy = 1,
		PowerGift=2,
		FreeGift=3,
		Shop=4,
		AoteJiaZhu=5,
		YiJianManJi=6,
		Reborn=7,
		ProtectShield=8,
		CoinGiftBag=9,
		JewelGiftBag=10,
		NewPlayerGift=11,
		OnLineGift=12,
		AoteZaoHuan=13,
		MiZhang=14,
		KuiZheng=15,
    }
}
