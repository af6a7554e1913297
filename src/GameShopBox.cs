/*
 * Builds and animates a shop dialog with six items in two rows of three, each filled from ShopData
 * by its index. Show dims the background, drops the box in from above and points the back key and
 * input layer at this dialog. Hide slides the box away and deactivates it only when the tween
 * ends. Each animation rewrites the shared playTime, so the dim timing depends on which animation
 * ran last.
 */
using UnityEngine;
using Holoville.HOTween;

public class GameShopBox : MonoBehaviour
{
	public static GameShopBox Instance;
	public Transform ItemContainerTran;
	public EasyFontTextMesh HintText;

	[HideInInspector]
	public UIBoxType BackType;		//记录当前触发该界面的类型（设置菜单触发or模型信息触发）

	Object ShopItemObj;
	Transform ShopItemTran;
	ShopItem ShopItemScript;
	int itemIndex;

	float playTime = 0.4f;
	Vector3 hidePos=new Vector3(0,800,0);

	public void Init()
	{
		Instance = this;

		if(ShopItemObj==null)
		{
			ShopItemObj=Resources.Load("UIScene/GameShopItem");
		}

		// Row 1 (items 1-3) sits at y 68 and row 2 (items 4-6) at y -159; x is 131*(i-2) or
		// 131*(i-5), giving -131, 0 and 131 in each row. Each call adds six new children, and only
		// the prefab load is skipped once cached.
		for(int i=1;i<=6;i++)
		{
			ShopItemTran = ((GameObject)Instantiate(ShopItemObj)).transform;
			ShopItemTran.parent=ItemContainerTran;
			ShopItemTran.name="Item"+i;
			if(i<4)
			{
				ShopItemTran.localPosition=new Vector3(131*(i-2),68,0);
			}
			else
			{
				ShopItemTran.localPosition=new Vector3(131*(i-5),-159,0);
			}

			ShopItemScript=ShopItemTran.GetComponent<ShopItem>();
			ShopItemScript.ItemId=i;
			ShopItemScript.SetBuyType(ShopData.Instance.GetBuyType(i));
			ShopItemScript.SetGiftType(ShopData.Instance.GetGiftType(i));
			ShopItemScript.SetNumberText(ShopData.Instance.GetBuyCount(i),ShopData.Instance.GetGiftCount(i),ShopData.Instance.GetBuyIconName(i),ShopData.Instance.GetGiftIconName(i));
			ShopItemScript.SetDiscountText(ShopData.Instance.GetDiscountText(i));
			ShopItemScript.SetBuyButtonText(ShopData.Instance.GetCost(i));
			ShopItemScript.SetIconSprite(ShopData.Instance.GetIconSpriteName(i));
			ShopItemScript.SetPayCodeIndex(ShopData.Instance.GetPayCodeIndex(i));
		}

		BackType=UIBoxType.ShopBox;

		HintText.text=PayTipsData.Instance.GetContent((int)PayTipsType.Shop);
	}

	public void CloseOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
		Hide();
	}

	///返回则关闭该箱子，并回到模型信息界面
	public void Hide()
	{
		GameBackClickManage.Instance.CurShowType=GameBackClickManage.ShowType.ModelBox;
		// playTime still holds the value EnterAnim left (0.5 or 0.3), because QuitAnim resets it
		// only afterwards.
		BlackBGControl.Instance.HideBlackBG(playTime,null);
		QuitAnim();
	}

	public void BackOnClick()
	{
		Hide();
	}

	///触发显示该界面
	public void Show()
	{
		GameBackClickManage.Instance.CurShowType=GameBackClickManage.ShowType.ShopBox;
		MonoSingletonBase<GameEventLayerController>.Instance.SetEventLayer(GameEventLayerController.EventLayer.ThirdDialog);

		gameObject.SetActive(true);
		// playTime is read before EnterAnim overwrites it, so the first Show dims over 0.4s and
		// any Show after a Hide dims over 0.3s.
		BlackBGControl.Instance.ShowBlackBG(80,playTime,0.5f,EventLayer.ThirdDialog);
		EnterAnim();

		AudioManger.Instance.StopSound(AudioManger.SoundName.AotemanModelBox);
		AudioManger.Instance.StopSound(AudioManger.SoundName.AotemanSaySix);
		AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanSaySix);
	}

	///设置回退按钮
	public void SetBackType(UIBoxType backType)
	{
		BackType=backType;
		// ShopBox itself is never written to preBoxType, so the earlier box stays recorded.
		if(backType!=UIBoxType.ShopBox)
		{
			UIController.Instance.shopBox.preBoxType=backType;
		}
	}

	///进入动画
	void EnterAnim()
	{
		// The box restarts 800 units up each time and tweens to the origin: 0.5s elastic on high
		// quality, otherwise 0.3s back ease.
		transform.localPosition=hidePos;
		if(QualitySetting.IsHighQuality){
			playTime = 0.5f;
			HOTween.To(transform,playTime,new TweenParms().Prop("position",Vector3.zero).Ease(EaseType.EaseOutElastic,0.001f));
		}else{
			playTime = 0.3f;
			HOTween.To(transform,playTime,new TweenParms().Prop("position",Vector3.zero).Ease(EaseType.EaseInOutBack));
		}
	}

	///隐藏物体
	void HideCall()
	{
		gameObject.SetActive(false);
		MonoSingletonBase<GameEventLayerController>.Instance.SetEventLayer(GameEventLayerController.EventLayer.ThirdDialog);
	}

	///退出动画
	void QuitAnim()
	{
		playTime=0.3f;
		// The box exits downward to (0,-800,0), and OnComplete deactivates it only after the tween
		// finishes.
		HOTween.To(transform,playTime,new TweenParms().Prop("position",-hidePos).Ease(EaseType.EaseInOutBack).OnComplete(HideCall));
	}
}
