/*
 * Runs a gift pop-up in two modes, chosen by the argument to Show. Show waits half a second, picks
 * a gift type, fills its price and item slots from the gift data, and scales DiscountGiftBox in.
 * Claiming goes through BuyDisountGift, which pays through PayBuildPayManage or skips payment for
 * the free gift. Its success callback records the gift state, saves, grants the items and hides
 * the box. IsGuanqiaLibao, ClickGetGift and isGeted are shared by these paths and decide what
 * Hide, BackOnClick and the close buttons do to the event layer, ScoreBox.payBoxHide and game
 * resumption. Init must run first to set Instance.
 */
using UnityEngine;
using System.Collections;
using PayBuild;
using Holoville.HOTween;

public class GamePayBox : MonoBehaviour
{

	public static GamePayBox Instance;
	public GameObject DiscountGiftBox;
	public EasyFontTextMesh PayBtText;
	public tk2dSprite CountDownText;
	[HideInInspector]
	public GamePayGiftData.GamePayGiftType GiftType;

	/// <summary>
	/// Set by the get buttons, and when true Hide leaves the event layer and ScoreBox.payBoxHide as
	/// they are. DelayShow clears it each time it gets past its delay.
	/// </summary>
	bool ClickGetGift;
	public ParticleSystem DiscountKuiZengPS;
	public Transform GiftItem;
	public EasyFontTextMesh GiftPriceHintText;
	public DiscountGiftEffect discountGiftEffect;
	bool IsGuanqiaLibao;
	int ItemCount;
	/// <summary>
	/// Set when a purchase succeeds, and BackOnClick checks it so the automatic claim on levels 1
	/// and 2 is not started again.
	/// </summary>
	bool isGeted;
	int CountDown;

	float playTime = 0.4f;
	Vector3 hidePos = new Vector3 (0, 250, 0);
	Vector3 showPos = new Vector3 (0, 177, 0);
	/// <summary>
	/// Positions for Item1 to Item5 in order: the centre first, then left and right pairs 70 and
	/// 140 units out.
	/// </summary>
	Vector3[] ItemPosArr = new Vector3[] {new Vector3 (0, 93, 0), new Vector3 (-70, 93, 0), new Vector3 (70, 93, 0), new Vector3 (-140, 93, 0), new Vector3 (140, 93, 0)};

	//初始化
	public void Init ()
	{
		Instance = this;
		IsGuanqiaLibao = true;
		PayBtText.text = PayBtTextData.Instance.GetPayBtText (PayBtTextData.PayBtType.KuiZheng);
	}

	public void Show (bool isGuangQiaLibao = false)
	{
		StartCoroutine (DelayShow (isGuangQiaLibao));
	}

	public IEnumerator  DelayShow (bool isGuangQiaLibao = false)
	{
		// In this mode a non-zero gift state for the selected level means the gift was already
		// taken, so nothing is shown and no state changes.
		if (isGuangQiaLibao && SingletonBase<PlayerData>.Instance.GetLevelKuiZengState (SingletonBase<PlayerData>.Instance.GetSelectedLevel ()) != 0) {
			yield break;
		}
		yield return new WaitForSeconds (0.5f);
		ClickGetGift = false;
		IsGuanqiaLibao = isGuangQiaLibao;
		int tempLevel = SingletonBase<PlayerData>.Instance.GetSelectedLevel ();
		// Score mode shows the MiChang gift only when the level allows an end-level gift and the
		// score gift state is 0. Otherwise it sets payBoxHide and stops before touching buttons or
		// tweens.
		if (!isGuangQiaLibao) {
			if (LevelData.Instance.GetIsShowEndLevelGfit (tempLevel) && SingletonBase<PlayerData>.Instance.GetEveryLevelScoreLiBaoSate () == 0) {
				InitDiscountGift(GamePayGiftData.GamePayGiftType.MiChang);
				GameBackClickManage.Instance.CurShowType = GameBackClickManage.ShowType.GamePayBox;
				GameBackClickManage.Instance.PreType = GameBackClickManage.ShowType.Null;
			} else {
				GameBackClickManage.Instance.CurShowType = GameBackClickManage.ShowType.Null;
				GameBackClickManage.Instance.PreType = GameBackClickManage.ShowType.Null;
				ScoreBox.Instance.payBoxHide = true;
				yield break;
			}
		} else {
			GameBackClickManage.Instance.CurShowType = GameBackClickManage.ShowType.GamePayBox;
			GameBackClickManage.Instance.PreType = GameBackClickManage.ShowType.Null;
			// Level 2 gets the free gift with its own button text, and every other level gets the
			// paid one.
			if (tempLevel == 2) {
				PayBtText.text = "立即领取";
				InitDiscountGift(GamePayGiftData.GamePayGiftType.FreeKuiZheng);
			} else {
				InitDiscountGift(GamePayGiftData.GamePayGiftType.PayKuiZheng);
			}
			MonoSingletonBase<GameEventLayerController>.Instance.SetEventLayer (GameEventLayerController.EventLayer.Dialog);
			// Three ticks of two seconds each, so the box closes itself through BackOnClick about
			// six seconds after it appears.
			CountDown = 3;
			// Started by name so that StopCoroutine("StartCountDown") in BackOnClick and
			// GetDiscountGfitOnClick can stop it.
			StartCoroutine ("StartCountDown");
		}
		ScoreBox.Instance.SetButtonDisable ();

		gameObject.SetActive (true);
		// Both quality paths move to showPos and scale to 1 over 0.3 s, and only high quality adds
		// the EaseOutBack overshoot.
		if (QualitySetting.IsHighQuality) {
			HOTween.To (DiscountGiftBox.transform, 0.3f, new TweenParms ().Prop ("localPosition", showPos));
			HOTween.To (DiscountGiftBox.transform, 0.3f, new TweenParms ().Prop ("localScale", new Vector3 (1, 1, 1)).Ease (EaseType.EaseOutBack));
		} else {
			HOTween.To (DiscountGiftBox.transform, 0.3f, new TweenParms ().Prop ("localPosition", showPos));
			HOTween.To (DiscountGiftBox.transform, 0.3f, new TweenParms ().Prop ("localScale", new Vector3 (1, 1, 1)));
		}
	}

	IEnumerator StartCountDown ()
	{
		// Shows 3, 2 and 1 as sprite digits, each shrinking from 2.8 to 0.8 scale, then calls
		// BackOnClick as if back had been pressed.
		while (CountDown > 0) {
			CountDownText.SetSprite (CountDown.ToString ());
			AudioManger.Instance.PlaySound (AudioManger.SoundName.CountDown);
			CountDownText.transform.localScale = new Vector3 (2.8f, 2.8f, 2.8f);
			HOTween.To (CountDownText.transform, 0.5f, new TweenParms ().Prop ("localScale", new Vector3 (0.8f, 0.8f, 0.8f)).Ease (EaseType.EaseInOutBack));
			yield return new WaitForSeconds (2);
			CountDown--;
		}
		BackOnClick ();
	}

	public void Hide ()
	{
		if (IsGuanqiaLibao) {
			if (!ClickGetGift) {
				MonoSingletonBase<GameEventLayerController>.Instance.SetEventLayer (GameEventLayerController.EventLayer.UI);
			}
		} else {
			if (!ClickGetGift) {
				ScoreBox.Instance.payBoxHide = true;
			}
		}

		// The root object stays active. HideCall deactivates only DiscountGiftBox after this 0.2 s
		// shrink, and InitDiscountGift reactivates it on the next show.
		HOTween.To (DiscountGiftBox.transform, 0.2f, new TweenParms ().Prop ("localScale", new Vector3 (0, 0, 0)).OnComplete (HideCall));
		
	}

	void HideCall ()
	{
		AudioManger.Instance.StopSound (AudioManger.SoundName.FireWorkLoop);
		// Level gift mode hands back-key handling to Game, with PauseBox as the previous type,
		// while score mode clears both.
		if (IsGuanqiaLibao) {
			GameBackClickManage.Instance.CurShowType = GameBackClickManage.ShowType.Game;
			GameBackClickManage.Instance.PreType = GameBackClickManage.ShowType.PauseBox;
		} else {
			GameBackClickManage.Instance.CurShowType = GameBackClickManage.ShowType.Null;
			GameBackClickManage.Instance.PreType = GameBackClickManage.ShowType.Null;
		}
		DiscountGiftBox.SetActive (false);
	}

	//初始化礼包
	private void InitDiscountGift (GamePayGiftData.GamePayGiftType type)
	{
		this.GiftType = type;
		// The firework loop sound and particles run only on high quality, and HideCall stops the
		// sound.
		if (QualitySetting.IsHighQuality) {
			AudioManger.Instance.PlaySound (AudioManger.SoundName.FireWorkLoop);
			DiscountKuiZengPS.gameObject.SetActive (true);
			DiscountKuiZengPS.Play ();
		} else {
			DiscountKuiZengPS.gameObject.SetActive (false);
		}
		DiscountGiftBox.SetActive (true);
		GiftPriceHintText.text = GamePayGiftData.Instance.GetPrice (this.GiftType);
		SetNomalDiscountGiftItem ();
	}

	void SetNomalDiscountGiftItem ()
	{
		// Gift strings are entries joined by '|', each an award id and a count joined by '='. For
		// "7=2|9=1", ItemCount is 2: Item1 goes to (0,93) showing "X2", Item2 goes to (-70,93)
		// showing "X1", and Item3 to Item5 are hidden. The string must hold one to five entries to
		// fit ItemPosArr and the Item1 to Item5 children.
		string str = GamePayGiftData.Instance.GetGiftStr (this.GiftType);
		string[] tempArr = str.Split (new char[] { '|' });
		ItemCount = tempArr.Length;
		for (int i = 1; i <= ItemCount; i++) {
			string[] temp = tempArr [i - 1].Split (new char[] { '=' });
			string icon = AwardData.Instance.GetIcon (int.Parse (temp [0]));
			string count = temp [1];
			GiftItem.FindChild ("Item" + i).gameObject.SetActive (true);
			GiftItem.FindChild ("Item" + i).localPosition = ItemPosArr [i - 1];
			GiftItem.FindChild ("Item" + i).GetComponent<tk2dSprite> ().SetSprite (icon);
			GiftItem.FindChild ("Item" + i).FindChild ("Count").GetComponent<tk2dTextMesh> ().text = "X" + count;
			// The effect object's matching children get the same icon and count, but they are
			// neither positioned nor hidden here.
			discountGiftEffect.transform.FindChild ("Item" + i).GetComponent<tk2dSprite> ().SetSprite (icon);
			discountGiftEffect.transform.FindChild ("Item" + i).FindChild ("Count").GetComponent<tk2dTextMesh> ().text ="X"+ count;
		}
		for (int i = ItemCount + 1; i <= 5; i++) {
			GiftItem.FindChild ("Item" + i).gameObject.SetActive (false);
		}
	}

	//购买礼包
	private void BuyDisountGift ()
	{
		// The free gift skips payment and goes straight to the success callback.
		if (this.GiftType == GamePayGiftData.GamePayGiftType.FreeKuiZheng) {
			BuyDisountGiftCall ("Success");
			SingletonBase<PlayerData>.Instance.SetGuanqiaLibaoState (true);
			return;
		}
		int payId = GamePayGiftData.Instance.GetPayId (this.GiftType);
		// Pay reports back through BuyDisountGiftCall with a result string, and only "Success"
		// grants anything.
		PayBuildPayManage.Instance.Pay (payId, BuyDisountGiftCall);
	}

	private void BuyDisountGiftCall (string result)
	{
		// On any other result the box stays open and nothing is recorded or granted.
		if (result.CompareTo ("Success") != 0) {
			Debug.Log ("Buy Discount Gift Fail");
			return;
		}
		isGeted = true;
		AudioManger.Instance.PlaySound (AudioManger.SoundName.Magnet);
		// Records which gift was taken before saving. Setting this level's state to 1 makes
		// DelayShow skip its level gift later.
		if (IsGuanqiaLibao) {
			SingletonBase<PlayerData>.Instance.SetEveryLevelLiBaoSate (true);
			SingletonBase<PlayerData>.Instance.SetLevelKuiZengState (SingletonBase<PlayerData>.Instance.GetSelectedLevel (), 1);
		} else {
			SingletonBase<PlayerData>.Instance.SetEveryLevelScoreLiBaoSate (true);
		}
		SingletonBase<PlayerData>.Instance.SaveData ();
		// Items are granted by reading the same gift string again, mapping each award id to its
		// item type and adding the parsed count.
		string str = GamePayGiftData.Instance.GetGiftStr (this.GiftType);
		string[] TempArr = str.Split (new char[] { '|' });
		for (int i = 1; i <= TempArr.Length; i++) {
			string[] temp = TempArr [i - 1].Split (new char[] { '=' });
			int count = int.Parse (temp [1]);
			string itemType = AwardData.Instance.GetItemType (int.Parse (temp [0]));
			SingletonBase<PlayerData>.Instance.AddItemNum (itemType, count);
		}
		GameBackClickManage.Instance.AndroidBackKeyEnable = false;
		discountGiftEffect.ShowDiscountGiftEffect ((int)GiftType, IsGuanqiaLibao);
		Hide ();
		CollectInfoEvent.SendEventWithCount (CollectInfoEvent.EventType.Purchase_light_, (((int)GiftType) - 2).ToString (), new string[]{
			"用户钻石数.",
			SingletonBase<PlayerData>.Instance.GetItemNum (PlayerData.ItemType.Jewel).ToString ()
		});
	}

	public void BackOnClick ()
	{
		StopCoroutine ("StartCountDown");
		// For the level gift on levels 1 and 2, backing out or letting the countdown finish starts
		// the purchase instead of closing, until isGeted is set.
		if (IsGuanqiaLibao) {
			if (SingletonBase<PlayerData>.Instance.GetSelectedLevel () == 1 || SingletonBase<PlayerData>.Instance.GetSelectedLevel () == 2) {
				if (!isGeted) {
					BuyDisountGift ();
					return;
				}
			}
		}
		ScoreBox.Instance.payBoxHide = true;
		Hide ();
	}

	private void CloseBtOnClick ()
	{	
		if (IsGuanqiaLibao) {
			// On levels 1 and 2 of the level gift, the close button also starts the purchase
			// instead of closing.
			if (SingletonBase<PlayerData>.Instance.GetSelectedLevel () == 1 || SingletonBase<PlayerData>.Instance.GetSelectedLevel () == 2) {
				BuyDisountGift ();
				return;
			}
		}
		AudioManger.Instance.PlaySound (AudioManger.SoundName.CloseBtClick);
		ScoreBox.Instance.payBoxHide = true;
		Hide ();
		// Level gift mode resumes play at once through GameResumeBox.ResumeGame, skipping the
		// number countdown.
		if (IsGuanqiaLibao) {
			GameResumeBox.Instance.ResumeGame ();
		}
	}

	/// <summary>
	/// Unlike GetBtOnClick, this also stops the countdown, so it cannot call BackOnClick while
	/// payment is under way.
	/// </summary>
	private void GetDiscountGfitOnClick ()
	{
		AudioManger.Instance.PlaySound (AudioManger.SoundName.CashMachine);
		ClickGetGift = true;
		StopCoroutine ("StartCountDown");
		BuyDisountGift ();
	}

	private void GetBtOnClick ()
	{
		AudioManger.Instance.PlaySound (AudioManger.SoundName.CashMachine);
		ClickGetGift = true;
		BuyDisountGift ();
	}

	/// <summary>
	/// Same closing steps as the non-purchase close path, with the black background hidden as well.
	/// </summary>
	private void QuitBtOnClick ()
	{
		ScoreBox.Instance.payBoxHide = true;
		Hide ();
		BlackBGControl.Instance.HideBlackBG (0.15f, null);
		if (IsGuanqiaLibao) {
			GameResumeBox.Instance.ResumeGame ();
		}
	}

	private void HideQuitSureBox ()
	{
	}
}
