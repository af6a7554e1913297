/*
 * Plays a gift reveal. ShowDiscountGiftEffect stores the gift, dims the UI, lays out the gift's
 * items, plays the particles and starts HideDiscountGiftPS. After 1.5 seconds that coroutine
 * re-enables the Android back key and sets the pay box to hide. It then resumes the game or
 * re-dims the background, stops the particles and deactivates the object, refreshing PlayerUI's
 * item counters.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class DiscountGiftEffect : MonoBehaviour {
	public ParticleSystem DiscountGiftPS;

	private int giftId;
	private bool IsGuanqiaLibao;

	private float playTime = 0.4f;
	private Vector3[] ItemPosArr = new Vector3[]{new Vector3(-118,40,0),
												new Vector3(-13,40,0),
												new Vector3(92,40,0),
												new Vector3(-68,-45,0),
												new Vector3(42,-45,0)};

	public void ShowDiscountGiftEffect(int giftId,bool IsGuanqiaLibao)
	{
		this.giftId = giftId;
		this.IsGuanqiaLibao = IsGuanqiaLibao;
		gameObject.SetActive(true);
		BlackBGControl.Instance.ShowBlackBG(40,playTime,0.5f,GameEventLayerController.EventLayer.UI);
		ShowItem();
		DiscountGiftPS.Play();
		StartCoroutine("HideDiscountGiftPS");
	}

	IEnumerator HideDiscountGiftPS()
	{
		yield return new WaitForSeconds(1.5f);
		GameBackClickManage.Instance.AndroidBackKeyEnable = true;
		ScoreBox.Instance.payBoxHide = true;
		// Level gifts resume the game and hide the background. Other gifts show it again with 30
		// as the first argument instead of the 40 used on opening.
		if(IsGuanqiaLibao)
		{
			GameResumeBox.Instance.ResumeGame();
			BlackBGControl.Instance.HideBlackBG(playTime,null);
		}
		else
		{
			BlackBGControl.Instance.ShowBlackBG(30,playTime,0.5f,GameEventLayerController.EventLayer.UI);
		}
		DiscountGiftPS.Stop();
		Hide();
	}

	private void ShowItem()
	{
 		string giftStr = GamePayGiftData.Instance.GetGiftStr(giftId);
		// Entries are '|'-separated, so "a|b|c" counts 3. Only counts 1, 3 and 5 are laid out, and
		// any other count leaves Item1 to Item5 as they were.
		int itemCount = giftStr.Split('|').Length;

		switch(itemCount)
		{
			case 1:
				transform.FindChild("Item1").gameObject.SetActive(true);
				transform.FindChild("Item1").localPosition = new Vector3(-13,0,0);
				for(int i = 2;i <= 5;i++)
				{
					transform.FindChild("Item"+i).gameObject.SetActive(false);
				}
				break;
			case 3:
				for(int i = 1;i <= 3;i++)
				{
					transform.FindChild("Item"+i).gameObject.SetActive(true);
					// Three items reuse the first three slots' x at y 0. HOTween.From starts each
					// one at (-13,0,0) and spreads it to its slot over 0.5 seconds.
					transform.FindChild("Item"+i).localPosition = new Vector3(ItemPosArr[i - 1].x,0,0);
					HOTween.From(transform.FindChild("Item"+i),0.5f,new TweenParms().Prop("localPosition",new Vector3(-13,0,0)));
				}
				for(int i = 4;i <= 5;i++)
				{
					transform.FindChild("Item"+i).gameObject.SetActive(false);
				}
				break;
			case 5:
				for(int i = 1;i <= 5;i++)
				{
					transform.FindChild("Item"+i).gameObject.SetActive(true);
					transform.FindChild("Item"+i).localPosition = ItemPosArr[i - 1];
					HOTween.From(transform.FindChild("Item"+i),0.5f,new TweenParms().Prop("localPosition",new Vector3(-13,40,0)));
				}
				break;
		}	
	}

	void Hide()
	{
		gameObject.SetActive(false);
		
		// The counters are re-read from PlayerData here because the gift may have changed magnet,
		// shield and must-kill counts.
		PlayerUI.Instance.MagnetItemData.SetNumberText(PlayerData.Instance.GetItemNum(PlayerData.ItemType.Magnet));
		PlayerUI.Instance.SpecialEventSkillMagnetItemData.SetNumberText(PlayerData.Instance.GetItemNum(PlayerData.ItemType.Magnet));
		PlayerUI.Instance.ShieldItemData.SetNumberText(PlayerData.Instance.GetItemNum(PlayerData.ItemType.ProtectShield));	
		PlayerUI.Instance.MustKillItemData.SetNumberText(PlayerData.Instance.GetItemNum(PlayerData.ItemType.MustKill));	
		PlayerUI.Instance.SpecialEventSkillMustKillItemData.SetNumberText(PlayerData.Instance.GetItemNum(PlayerData.ItemType.MustKill));	
	}
}
