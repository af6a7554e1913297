/*
 * Runs a coin or jewel gift dialog. Show(itemType) fills the texts and icon from GiftData. The
 * parameterless Show then saves the back-button state, tweens the panel in, dims the background
 * and raises the event layer, and Hide undoes each of these. Get sends the gift's pay id to
 * PayBuildPayManage, and a "Success" reply hides the dialog and adds the gift count to PlayerData.
 * Instance is set only by Init.
 */
using UnityEngine;
using Holoville.HOTween;

public class GameGiftBox : MonoBehaviour {


	public static GameGiftBox Instance;

	
	public EasyFontTextMesh TitleText;
	public tk2dSprite iconSprite;
	public tk2dTextMesh countText;
	public EasyFontTextMesh DescText;
	public EasyFontTextMesh PayBtText;
	
	private GiftType giftType;
	private bool IsUseProps;
	
	private Vector3 hidePos = new Vector3(0,1000,0);

	private GameBackClickManage.ShowType preShowType;
	
	private float playTime = 0.4f;

	public void Show()
	{
		// Starting at hidePos (y 1000) lets the low-quality path slide the panel down to the
		// centre. The high-quality path instead pops it from zero scale at the centre.
		transform.localPosition = hidePos;
		gameObject.SetActive(true);

		preShowType = GameBackClickManage.Instance.CurShowType;
		GameBackClickManage.Instance.CurShowType = GameBackClickManage.ShowType.GameGiftBox;

		// Killing running tweens stops an unfinished hide from calling HideCall and deactivating
		// the panel while it is showing.
		HOTween.Kill(transform);

		if(QualitySetting.IsHighQuality)
		{
			playTime = 0.5f;
			transform.localScale = Vector3.zero;
			transform.localPosition = Vector3.zero;
			HOTween.To(transform,playTime,new TweenParms().Prop("localScale",Vector3.one).Ease(EaseType.EaseOutElastic));
		}
		else
		{
			playTime = 0.3f;
			HOTween.To(transform,playTime,new TweenParms().Prop("localPosition",Vector3.zero).Ease(EaseType.EaseInOutBack));
		}
		
		BlackBGControl.Instance.ShowBlackBG(60,playTime,0.5f,GameEventLayerController.EventLayer.SecondDialog);

		GameEventLayerController.Instance.SetEventLayer(GameEventLayerController.EventLayer.SecondDialog);
	}

	public void Hide()
	{
		playTime = 0.3f;
		
		GameBackClickManage.Instance.CurShowType = preShowType;
		
		HOTween.Kill(transform);
		// The panel leaves downward to y -1000. It is deactivated only in HideCall, once the tween
		// completes.
		HOTween.To(transform,playTime,new TweenParms().Prop("localPosition",-hidePos).Ease(EaseType.EaseInOutBack).OnComplete(HideCall));
		BlackBGControl.Instance.HideBlackBG(playTime,null);

		GameEventLayerController.Instance.SetEventLayer(GameEventLayerController.Instance.GetPreEventLayer ());
	}

	public void BackOnClick()
	{
		if(IsUseProps)
		{
			// When the dialog was opened for props use, closing it clears GameData's pause flag.
			GameData.Instance.IsPause = false;
		}

		Hide();
	}
	
	public void Init()
	{
		Instance = this;
	}

	void HideCall()
	{
		gameObject.SetActive(false);
	}

	
	public void Show(PlayerData.ItemType itemType,bool isUseProps = false)
	{
		// Only Coin and Jewel set giftType, and any other item type keeps the previous gift.
		if(itemType == PlayerData.ItemType.Coin)
		{
			giftType = GiftType.GoldenGift;
		}
		else if(itemType == PlayerData.ItemType.Jewel)
		{
			giftType = GiftType.JewelGift;	
		}

		IsUseProps = isUseProps;
		TitleText.text = GiftData.Instance.GetName((int)giftType);
		iconSprite.SetSprite(GiftData.Instance.GetIconName((int)giftType));
		countText.text = GiftData.Instance.GetCount((int)giftType).ToString();
		DescText.text = GiftData.Instance.GetDesc((int)giftType);
		
		switch(giftType)
		{
			case GiftType.GoldenGift:
				PayBtText.text = PayBtTextData.Instance.GetPayBtText(PayBtTextData.PayBtType.CoinGiftBag);
				break;
			case GiftType.JewelGift:
				PayBtText.text = PayBtTextData.Instance.GetPayBtText(PayBtTextData.PayBtType.JewelGiftBag);
				break;
		}
		Show();
	}
	
	
	void GetOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		GetGiftPayCode();
	}
	
	void CloseOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);

		if(IsUseProps)
		{
			GameData.Instance.IsPause = false;
		}
		
		Hide();
	}
	
	void GetGiftPayCode()
	{
		PayBuild.PayBuildPayManage.Instance.Pay(GiftData.Instance.GetPayId((int)giftType),GetGiftPayCallBack);	
	}
	
	void GetGiftPayCallBack(string result)
	{
		// Only the exact string "Success" grants the reward. Any other reply leaves the dialog
		// open and adds nothing.
		if (result.CompareTo ("Success") == 0) 
		{
			Hide();
			
			if(giftType == GiftType.GoldenGift)
			{
				PlayerData.Instance.AddItemNum(PlayerData.ItemType.Coin,GiftData.Instance.GetCount((int)giftType));
			}
			else if(giftType == GiftType.JewelGift)
			{
				PlayerData.Instance.AddItemNum(PlayerData.ItemType.Jewel,GiftData.Instance.GetCount((int)giftType));
			}
			
			if(IsUseProps)
			{
				PlayerUI.Instance.BuyPropsCallBack("Success");
			}
		}
	}
}
