/*
 * Shows and performs the level-up of one model. Before the top level it compares the current and
 * next-level income bonus, health bars and cost; at the top level it shows a full-level badge
 * instead. Model ids carry the level in their low part: id+1 is the next level, and
 * id/100*100+maxLevel is the top level. Init(id) rebuilds the whole panel and runs again after
 * each upgrade. The paid one-key path goes through a confirm box and a payment callback before
 * jumping straight to the top level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class GameUpgradePart : MonoBehaviour
{
	[HideInInspector]
	public static GameUpgradePart Instance;

	public GameModelBox modelBox;
	public tk2dSprite upgradeText;
	public BoxCollider upgradeBtn;
	public EasyFontTextMesh upgradeTips;
	public EasyFontTextMesh origTitle;
	public EasyFontTextMesh upgradeTitle;
	public EasyFontTextMesh OrAdditionText;
	public EasyFontTextMesh UpAdditionText;
	public GameObject upgradeFullLevel;
	public GameObject ManjiObj;
	public GameObject upgradeUpgradeGObj;
	public GameObject upgradeAttribute;
	public tk2dSprite upgradeTypeSprite;
	public tk2dSprite moneySprite;
	public tk2dTextMesh upgradeCountText;
	public EasyFontTextMesh FullLevelPersentText;
	public GameOneKeyFullLevelBox gameOneKeyFullLevelBox;
	public Transform hpOrigFront;
	public Transform hpUpgradeFront;

	///模型的ID
	int modelId;
	///当前模型等级
	int level;
	///模型的最大等级
	int maxLevel;
	///升级的时候需要的数量
	int upgradeCount;
	///升级的货币类型
	string upgradeType;
	///该类型模型的满级率
	int ManJiPersent;
	///满级的缩放比例效果
	[HideInInspector]
	public tk2dSprite manjiSpr;

	public void Init(int id)
	{
		Instance = this;

		gameOneKeyFullLevelBox.Init();
		modelId=id;
		level=IDTool.GetLevel(modelId);
		// modelId/100 drops the last two digits (305 gives 3), so this percentage is shared by
		// every level of the model.
		ManJiPersent=SingletonBase<PlayerData>.Instance.GetManJiPercent(modelId/100);
		maxLevel=ModelData.Instance.GetMaxLevel(modelId);

		if (level!=maxLevel)
		{
			origTitle.text = "LV." + level;
			upgradeTitle.text = "LV." + (level+1);
			// A rate of 0.15 shows as "15%". The next level's rate, type and cost are read from
			// modelId+1.
			OrAdditionText.text=ModelData.Instance.GetCoinAddPercent(modelId)*100+"%";
			UpAdditionText.text=ModelData.Instance.GetCoinAddPercent(modelId+1)*100+"%";
			upgradeType=ModelData.Instance.GetUpgradeType(modelId+1);
			upgradeCount=ModelData.Instance.GetUpgradeCount(modelId+1);

			// Shows how many levels remain; level 3 of 8 gives "5".
			upgradeTips.text=(maxLevel-level).ToString();

			upgradeTips.gameObject.SetActive(true);
			upgradeBtn.enabled=true;

			upgradeFullLevel.SetActive(true);
			upgradeUpgradeGObj.SetActive(true);
			upgradeAttribute.SetActive(true);
			ManjiObj.SetActive(false);
			FullLevelPersentText.text = ManJiPersent + "% 小伙伴已满级";

			SetStep(hpOrigFront,IDTool.GetHPStep(ModelData.Instance.GetHP(modelId)));
			// Only the next-level bar receives the old and new HP, so only it can flash. The
			// current bar keeps the defaults 0 and 0.
			SetStep(hpUpgradeFront,IDTool.GetHPStep(ModelData.Instance.GetHP(modelId+1)),ModelData.Instance.GetHP(modelId),ModelData.Instance.GetHP(modelId+1));

			// Coin and Jewel show a currency icon plus the count. Any other type hides both and
			// shows a sprite chosen for the next level.
			if(upgradeType.CompareTo("Coin")==0)
			{
				upgradeTypeSprite.SetSprite("golden");
				upgradeTypeSprite.gameObject.SetActive(true);
				moneySprite.gameObject.SetActive(false);
				upgradeCountText.text=upgradeCount.ToString();
			}
			else if (upgradeType.CompareTo("Jewel")==0)
			{
				upgradeTypeSprite.SetSprite("jewel");
				upgradeTypeSprite.gameObject.SetActive(true);
				moneySprite.gameObject.SetActive(false);
				upgradeCountText.text=upgradeCount.ToString();
			}
			else
			{
				upgradeTypeSprite.gameObject.SetActive(false);
				moneySprite.gameObject.SetActive(true);
				moneySprite.SetSprite(ModelData.Instance.GetUpgradeTypeSprite(modelId+1));
			}
		}
		else
		{
			// Here upgradeType and upgradeCount keep the values from the previous Init, and the
			// button collider is disabled.
			ManjiObj.transform.localPosition = new Vector3(0f,-230f,0f);
			ManjiObj.SetActive(true);
			// Unity can't start a coroutine on an inactive object, so the badge animation is
			// skipped while the panel is hidden.
			if(gameObject.activeInHierarchy)
			{
				StartCoroutine("ManjiEffect");
			}
			upgradeTips.gameObject.SetActive(false);
			upgradeBtn.enabled=false;
			upgradeUpgradeGObj.SetActive(false);
			upgradeFullLevel.SetActive(false);
			upgradeAttribute.SetActive(false);
			upgradeTypeSprite.gameObject.SetActive(false);
			moneySprite.gameObject.SetActive(false);
		}
	}

	///模型达到满级时的满级率旋转飞入的效果
	IEnumerator ManjiEffect()
	{
		manjiSpr=ManjiObj.transform.GetComponent<tk2dSprite>();
		// The badge grows to 1.6 in 0.1s, holds for the rest of the 0.6s wait, then settles to 1
		// over 0.4s.
		HOTween.To(manjiSpr,0.1f,new TweenParms().Prop("scale",new Vector3(1.6f,1.6f,1.6f)).Ease(EaseType.EaseOutBack));
		yield return new WaitForSeconds(0.6f);
		HOTween.To(manjiSpr,0.4f,new TweenParms().Prop("scale",new Vector3(1f,1f,1f)).Ease(EaseType.EaseOutBack));
	}

	///血量刻度控制
	void SetStep(Transform frontParent, int num, float beforeUpdate=0, float afterUpdate=0)
	{
		// Every child is reset to y 0 and has any FlashEffect removed with its colour set back to
		// white. A child stays visible only if its index is below num-1; the final line then shows
		// child num-1. So num 3 shows children 0, 1 and 2, and num must lie between 1 and
		// childCount.
		for (int i=0; i<frontParent.childCount;i++)
		{
			frontParent.GetChild(i).localPosition = new Vector3(frontParent.GetChild(i).localPosition.x,0f,0f);
			frontParent.GetChild(i).gameObject.SetActive(i<num-1);
			if(frontParent.GetChild(i).GetComponent<FlashEffect>())
			{
				Object toBeDestory=frontParent.GetChild(i).GetComponent<FlashEffect>();
				Destroy(toBeDestory);
				frontParent.GetChild(i).GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
			}
		}
		// When HP rises, the top segment drops one unit and flashes to mark the gained step.
		if(afterUpdate-beforeUpdate>0)
		{
			frontParent.GetChild(num - 1).localPosition = new Vector3(frontParent.GetChild(num - 1).localPosition.x,-1f,0f);
			frontParent.GetChild(num - 1).gameObject.AddComponent<FlashEffect>();
		}
		frontParent.GetChild(num - 1).gameObject.SetActive(true);
	}

	public void UpgradeToFullLevel()
	{
		// With maxLevel 8, id 305 becomes 300+8 = 308.
		modelId=modelId/100*100+maxLevel;
		MonoSingletonBase<GameData>.Instance.selectedModelId=modelId;
		SingletonBase<PlayerData>.Instance.UpdateModelState(modelId);
		Init(modelId);
	}
	
	void UpgradeOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		// For Coin and Jewel, a short balance opens the gift box for that currency and returns
		// without upgrading; otherwise the cost is deducted first. Any other type, including
		// Money, reaches UpgradeModel without a balance check.
		if(upgradeType.CompareTo("Coin")==0)
		{
			if(upgradeCount>SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Coin))
			{
				GameGiftBox.Instance.Show(PlayerData.ItemType.Coin, false);
				return;
			}
			else
			{
				SingletonBase<PlayerData>.Instance.ReduceItemNum(PlayerData.ItemType.Coin,upgradeCount);
			}
		}
		else if (upgradeType.CompareTo("Jewel")==0)
		{
			if(upgradeCount>SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel))
			{
				GameGiftBox.Instance.Show(PlayerData.ItemType.Jewel, false);
				return;
			}
			else
			{
				SingletonBase<PlayerData>.Instance.ReduceItemNum(PlayerData.ItemType.Jewel,upgradeCount);
			}
		}
		else if(upgradeType.CompareTo("Money")==0)
		{
			Debug.Log("要钱升级啊、、、");
		}
		UpgradeModel();
	}

	///模型升级
	public void UpgradeModel()
	{
		// The id rises one level. Init redraws this panel before modelBox and PlayerData receive
		// the new id.
		modelId++;
		MonoSingletonBase<GameData>.Instance.selectedModelId=modelId;
		Init(modelId);
		modelBox.UpgradeModel(modelId);
		SingletonBase<PlayerData>.Instance.UpdateModelState(modelId);
		CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Upgrade_aoteman, new string[]{"升级奥特曼情况",ModelData.Instance.GetName(modelId)+"_"+modelId});
	}

	///一键满级
	void UpgradeToFullLevelOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		gameOneKeyFullLevelBox.ShowSecondSure(modelId);
	}

	///打开二次确认界面
	void SecondSureOnClick()
	{
		// The upgrade waits for UpgradeToFullLevelCallBack, which acts only on a "Success" result.
		PayBuild.PayBuildPayManage.Instance.Pay(8,UpgradeToFullLevelCallBack);
		
	}

	///关闭二次确认界面
	void SecondSureCloseOnClick()
	{
		gameOneKeyFullLevelBox.HideSecondSure();
	}

	void UpgradeToFullLevelCallBack(string result)
	{
		if(result.CompareTo("Success")==0)
		{
			gameOneKeyFullLevelBox.HideSecondSure();
			UpgradeToFullLevel();
			// modelId already holds the top-level id here, so the event records the level reached.
			CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.OneKeyFullLevel_aoteman, new string[]{"奥特曼一键满级情况",ModelData.Instance.GetName(modelId)+"_"+modelId});
		}
		else
		{
			Debug.Log("支付失败");
		}
	}
}
