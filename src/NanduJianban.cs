/*
 * Offers the halved-goal option that MissionState reads through IsHalfMission. Init resets the
 * flag and decides whether the next use is free or costs jewels. Clicking sets the flag and
 * records a use, or, when a use must be paid for and jewels run short, pauses the game and opens
 * the gift box. Init needs MissionState.Instance to be set already.
 */
using UnityEngine;

public class NanduJianban : MonoBehaviour {

	enum BuyType { Free = 0, Pay = 1};

	private BuyType buyType;
	public EasyFontTextMesh GetBtText;
	private int giftPrice = 20;
	public void Init() {
		MissionState.Instance.IsHalfMission = false;
		// The check is "more than 3", so four free uses are recorded (counts 0 through 3) before
		// the price applies.
		if(SingletonBase<PlayerData>.Instance.GetUseNanduJianbanTimes() > 3) {
			buyType = BuyType.Pay;
			GetBtText.text = "立即购买";
		} else {
			buyType = BuyType.Free;
			GetBtText.text = "免费体验";
		}
	}

	void GetNanduJianbanOnClick() {
		if(buyType == BuyType.Free) {
			MissionState.Instance.IsHalfMission = true;
			SingletonBase<PlayerData>.Instance.AddUseNanduJianbanTimes();
		} else {
			BuyNanduJianbanGift();
		}
		// The panel closes in both branches, including when a purchase could not be paid.
		gameObject.SetActive(false);
	}
	
	private void BuyNanduJianbanGift() {
		int curJewelNum = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel);
		// With 20 or more jewels, the flag is set, the use is counted and 20 jewels are taken.
		if(curJewelNum >= giftPrice) {
			MissionState.Instance.IsHalfMission = true;
			SingletonBase<PlayerData>.Instance.AddUseNanduJianbanTimes();
			SingletonBase<PlayerData>.Instance.ReduceItemNum(PlayerData.ItemType.Jewel, giftPrice);
		} else {
			MonoSingletonBase<GameData>.Instance.IsPause = true;
			GameGiftBox.Instance.Show(PlayerData.ItemType.Jewel, true);
		}
	}
}
