/*
 * Drives the upgrade panel for one model. Init reads the level, max level, cost and HP from
 * ModelData and PlayerData, then shows either a comparison of the current and next level with its
 * cost, or a full-level state with a pop-in effect. The click handlers either spend coins or
 * jewels and step modelId up by one, or open a confirm box whose payment callback jumps straight
 * to max level and re-runs Init. Init must run before any handler, because they all read modelId,
 * maxLevel, upgradeType and upgradeCount as Init left them.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class UpgradePart : MonoBehaviour {

	/// <summary>
	/// Set only inside Init, so it stays null until a panel has been initialised, and the most
	/// recent caller of Init wins.
	/// </summary>
	[HideInInspector]
	public static UpgradePart Instance;

	//模型盒子
	public ModelBox modelBox;

	//模型信息
	public ModelInfo modelInfo;

	//升级文字
	public tk2dSprite upgradeText;

	//升级按钮碰撞盒
	public BoxCollider upgradeBtn;

	//升级按钮提示
	public EasyFontTextMesh upgradeTips;

	//原始标题
	public EasyFontTextMesh origTitle;

	//升级标题
	public EasyFontTextMesh upgradeTitle;

	//升级按钮物体
	public GameObject upgradeBtObj;

	//满级特效物体
	public GameObject ManjiObj;

	//满级信息
	public GameObject upgradeFullLevel;

	//升级信息
	public GameObject upgradeAttribute;

	//升级花费石头类型
	public tk2dSprite upgradeTypeSprite;

	//升级花费钱类型
	public tk2dSprite moneySprite;

	//升级花费数量
	public tk2dTextMesh upgradeCountText;

	//满级百分比
	public EasyFontTextMesh FullLevelPersentText;

	//原有附加
	public EasyFontTextMesh OrigAdditionText;

	//升级附加
	public EasyFontTextMesh UpgradeAdditionText;

	//原有血量血条
	public Transform hpOrigFront;

	//升级血量血条
	public Transform hpUpgradeFront;

	//一键满级弹框
	public GameOneKeyFullLevelBox oneKeyFullLevelBox;

	//模型ID
	private int modelId;

	//等级
	private int level;

	//最大等级
	private int maxLevel;

	//升级所需数量
	private int upgradeCount;

	//升级类型
	private string upgradeType;

	//满级百分比
	private int ManJiPersent;


	/// <summary>
	/// Assigned by ManjiEffect and not before.
	/// </summary>
	[HideInInspector]
	public tk2dSprite manjiSpr;

	//初始化
	public void Init(int id)
	{
		Instance = this;
		oneKeyFullLevelBox.Init();

		modelId = id;

		// The level is derived from the id itself. UpgradeToFullLevel rebuilds the id as modelId /
		// 100 * 100 + level, so the last two digits hold the level.
		level = IDTool.GetLevel(modelId);

		// The lookup uses the id without its level, so 305 and 310 both query model 3.
		ManJiPersent = SingletonBase<PlayerData>.Instance.GetManJiPercent(modelId / 100);


		//获得最大等级
		maxLevel = ModelData.Instance.GetMaxLevel(modelId);

		//如果级数相等，不可升级
		if(level != maxLevel)
		{
			//原始标题、泡泡标题
			origTitle.text = "LV." + level;
			upgradeTitle.text = "LV." + (level + 1);
			//原始附加、泡泡附加
			OrigAdditionText.text = ModelData.Instance.GetCoinAddPercent(modelId) * 100 + "%";
			// The next level's data is read at modelId + 1, which assumes that consecutive ids are
			// consecutive levels.
			UpgradeAdditionText.text = ModelData.Instance.GetCoinAddPercent(modelId + 1) * 100 + "%";

			// The cost belongs to the next level's entry. UpgradeOnClick later reads these two
			// fields.
			upgradeType = ModelData.Instance.GetUpgradeType(modelId + 1);
			upgradeCount = ModelData.Instance.GetUpgradeCount(modelId + 1);

			// Shows how many levels remain, for example level 3 of max 10 shows 7.
			upgradeTips.text = (maxLevel - level).ToString();
			upgradeTips.gameObject.SetActive(true);
			upgradeBtn.enabled = true;

			upgradeFullLevel.SetActive(true);
			upgradeAttribute.SetActive(true);

			upgradeBtObj.SetActive(true);

			ManjiObj.SetActive(false);

			FullLevelPersentText.text = ManJiPersent + "%" + " 小伙伴已满级";

			// Passing zero for both HP values means the current bar never flashes.
			SetStep(hpOrigFront,  IDTool.GetHPStep(ModelData.Instance.GetHP(modelId)),0,0);
			// The old and new HP are passed so that SetStep flashes the top segment only when the
			// next level has more HP.
			SetStep(hpUpgradeFront,  IDTool.GetHPStep(ModelData.Instance.GetHP(modelId + 1)), ModelData.Instance.GetHP(modelId), ModelData.Instance.GetHP(modelId + 1));

			// Any type other than Coin or Jewel shows a sprite from ModelData and leaves
			// upgradeCountText unchanged.
			if(upgradeType.CompareTo("Coin") == 0)
			{
				upgradeTypeSprite.SetSprite("golden");
				upgradeTypeSprite.gameObject.SetActive(true);
				moneySprite.gameObject.SetActive(false);
				upgradeCountText.text = upgradeCount.ToString();
			}
			else if(upgradeType.CompareTo("Jewel") == 0)
			{
				upgradeTypeSprite.SetSprite("jewel");
				upgradeTypeSprite.gameObject.SetActive(true);
				moneySprite.gameObject.SetActive(false);
				upgradeCountText.text = upgradeCount.ToString();
			}
			else
			{
				upgradeTypeSprite.gameObject.SetActive(false);
				moneySprite.gameObject.SetActive(true);
				moneySprite.SetSprite(ModelData.Instance.GetUpgradeTypeSprite(modelId + 1));
			}
		}
		else   //更换成满级物体碰撞盒
		{
			//满级按钮特效坐标
			ManjiObj.transform.localPosition = new Vector3(0, -230, 0);

			ManjiObj.SetActive(true);
			// Unity cannot start a coroutine on an inactive object, so the effect is skipped while
			// the panel is hidden.
			if(gameObject.activeInHierarchy)
				StartCoroutine("ManjiEffect");

			upgradeBtObj.SetActive(false);

			upgradeTips.gameObject.SetActive(false);
			upgradeBtn.enabled = false;

			upgradeFullLevel.SetActive(false);
			upgradeAttribute.SetActive(false);
			upgradeTypeSprite.gameObject.SetActive(false);
			moneySprite.gameObject.SetActive(false);
		}
	}

	//满级按钮特效
	IEnumerator ManjiEffect(){
		// The sprite grows to 1.6 in 0.1 s, waits 0.6 s, then settles back to 1 over 0.4 s.
		manjiSpr = ManjiObj.transform.GetComponent<tk2dSprite>();
		HOTween.To(manjiSpr,0.1f,new TweenParms().Prop("scale",new Vector3(1.6f,1.6f,1.6f)).Ease(EaseType.EaseOutBack));
		yield return new WaitForSeconds(0.6f);
		HOTween.To(manjiSpr,0.4f,new TweenParms().Prop("scale",new Vector3(1f,1f,1f)).Ease(EaseType.EaseOutBack));
	}

	//设置血条显示step
	void SetStep(Transform frontParent, int num, float beforeUpdate = 0, float afterUpdate = 0)
	{

		//轮询血条层级node，显示层级内容，隐藏层级外容
		for(int i = 0; i < frontParent.childCount; i++)
		{
			frontParent.GetChild(i).localPosition = new Vector3( frontParent.GetChild(i).localPosition.x,0f,0f);

			// Children below index num-1 are shown here and child num-1 is shown at the end. With
			// num 3, children 0 and 1 are shown here and child 2 last. num must be between 1 and
			// childCount.
			frontParent.GetChild(i).gameObject.SetActive(i < num-1);

			// Removing an earlier FlashEffect and restoring white keeps repeated calls from
			// stacking flashes.
			if(frontParent.GetChild(i).GetComponent<FlashEffect>())
			{
				Object obj = frontParent.GetChild(i).GetComponent<FlashEffect>();
				Destroy(obj);
				frontParent.GetChild(i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
			}

		}

		//执行闪烁特效新显示的层级
		if(afterUpdate - beforeUpdate > 0)
		{
			// The newly revealed segment is lowered by one unit and made to flash.
			frontParent.GetChild(num-1).localPosition = new Vector3( frontParent.GetChild(num-1).localPosition.x,-1f,0f);
			frontParent.GetChild(num-1).gameObject.AddComponent<FlashEffect>();
		}
		//显示层级内的最后一块按钮
		frontParent.GetChild(num-1).gameObject.SetActive(true);
	}

	public void UpgradeToFullLevel()
	{
		//最大等级
		modelId = modelId / 100 * 100 + maxLevel;
		SingletonBase<PlayerData>.Instance.UpdateModelState(modelId);
		// Re-running Init now takes the full-level branch.
		Init(modelId);
	}

	//升级按钮操作
	void UpgradeOnClick(){
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);

		//扣去对应数量的物品
		if(upgradeType.CompareTo("Coin") == 0)
		{
			//金币不够时，弹出金币补充界面并返回
			if(upgradeCount > SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Coin))
			{
				GameGiftBox.Instance.Show(PlayerData.ItemType.Coin, false);
				return;
			}

			SingletonBase<PlayerData>.Instance.ReduceItemNum(PlayerData.ItemType.Coin, upgradeCount);
		}
		else if(upgradeType.CompareTo("Jewel") == 0)
		{
			//钻石不够时，弹出钻石补充界面并返回
			if(upgradeCount > SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel))
			{
				GameGiftBox.Instance.Show(PlayerData.ItemType.Jewel, false);
				return;
			}
			SingletonBase<PlayerData>.Instance.ReduceItemNum(PlayerData.ItemType.Jewel, upgradeCount);
		}
		else if(upgradeType.CompareTo("Money") == 0)
		{
			// The Money branch deducts nothing and still upgrades.
			Debug.Log("要钱升级啊、、、");
		}

		//自加等级
		modelId ++;
		SingletonBase<PlayerData>.Instance.UpdateModelState(modelId);


		//埋点
		CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Upgrade_aoteman,new string[]{"升级奥特曼情况",ModelData.Instance.GetName(modelId)+"_"+modelId});

	}

	//一键满级弹框显示
	void UpgradeToFullLevelOnClick(){

		AudioManger.Instance.PlaySound(AudioManger.SoundName.CoinCollision);
		AudioManger.Instance.PlaySound(AudioManger.SoundName.MagnetBlink);
	
		oneKeyFullLevelBox.ShowSecondSure(modelId);

	}

	//满级支付确定按钮
	void SecondSureOnClick()
	{
		// The callback receives the payment result string.
		PayBuild.PayBuildPayManage.Instance.Pay(8, UpgradeToFullLevelCallBack);
	}

	//支付取消按钮
	void SecondSureCloseOnClick()
	{
		oneKeyFullLevelBox.HideSecondSure();
	}

	//支付回调
	void UpgradeToFullLevelCallBack(string result)
	{
		// Only the exact string "Success" applies the full-level upgrade.
		if (result.CompareTo("Success") == 0)
		{
			oneKeyFullLevelBox.HideSecondSure();
			UpgradeToFullLevel();
			
			//埋点
			CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.OneKeyFullLevel_aoteman,new string[]{"奥特曼一键满级情况",ModelData.Instance.GetName(modelId)+"_"+modelId});
		}
		else
		{
			Debug.Log("支付失败");
		}
	}
}
