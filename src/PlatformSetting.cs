/*
 * Holds game-wide platform, channel and buy-mode settings for Android. The first instance to wake
 * becomes the static Instance, applies defaults, then asks the current Android activity for the
 * real values. It passes this object's name and the names of its callback methods. The replies
 * arrive later as strings and are parsed into enum values, so the defaults stay in effect until
 * then.
 */
using UnityEngine;

public class PlatformSetting : MonoBehaviour {
	public static PlatformSetting Instance = null;
	public PlatformItemType PlatformType{
		get;
		set;
	}
	public static bool initFlag=false;

	private AndroidJavaClass androidJC;
	private AndroidJavaObject androidJO;
	public ChannelItemType ChannelType{
		get;
		set;
	}

	// 判断用户是否购买过的类型设置
	public GetBuyItemType GetbuyType{
		get;
		set;
	}

	public void Init(){
		// 平台类型，与具体广告场景挂钩
		Instance.PlatformType=PlatformItemType.Youxijidi;
		// 渠道类型
		Instance.ChannelType=ChannelItemType.BaiDu;
		// 判断用户是否购买过的类型设置
		Instance.GetbuyType=GetBuyItemType.Buy;
	}

	void Awake () {
		// Because of the static flag, later instances, such as a copy in a reloaded scene, skip
		// setup, and Instance keeps pointing to the first one.
		if(initFlag==false){
			initFlag=true;
			// Init writes through Instance, so Instance has to be assigned before Init runs.
			Instance=this;
			Init();
			// 先从android中获取平台类型和渠道类型
			InitPlatformSetting();
		}
	}

	//=============================平台和渠道类型判断=============================
	// 初始化平台类型，从Androd中获取
	public void InitPlatformSetting(){
		androidJC = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		androidJO = androidJC.GetStatic<AndroidJavaObject> ("currentActivity");
		androidJO.Call("GetPlatformType",gameObject.name,"GetPlatformTypeReturn");
		androidJO.Call("GetChannelType",gameObject.name,"GetChannelTypeReturn");
		// 获取Android传来的判断购买类型（是否是购买）
		androidJO.Call("GetIsGouMai",gameObject.name,"GetIsGouMaiReturn");
	}
	//接收Android端的值
	public void GetPlatformTypeReturn(string result){
		// Android must send an integer string here, since int.Parse throws on anything else.
		Instance.PlatformType= (PlatformItemType) int.Parse(result);
	}
	//接收Android端的值
	public void GetChannelTypeReturn(string result){
		Instance.ChannelType= (ChannelItemType) int.Parse(result);
	}

	// 百度的退出游戏
	public void BaiDuExitGame(){
		androidJC = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		androidJO = androidJC.GetStatic<AndroidJavaObject> ("currentActivity");
		androidJO.Call("BaiDuExitGame");
	}

	//接收Android端的值（是不是购买类型）
	public void GetIsGouMaiReturn(string result){
		Instance.GetbuyType= (GetBuyItemType) int.Parse(result);
	}

	//=============================平台和渠道类型判断=============================
}
