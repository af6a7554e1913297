/*
 * Shows one achievement row. Init reads the row's award, text, check type and target from
 * AchievementData, and reads the player's progress from PlayerData by the row index. It then sets
 * the count text, the progress bar and which of the award, claimed or clickable objects is shown.
 * GetBtn uses the fields Init sets, so Init must run first. Once the target is reached, GetBtn
 * grants each award to PlayerData, shows the claimed state and records the id as claimed in the
 * daily or total list.
 */
using UnityEngine;

//成就条目
public class AchievementItem : MonoBehaviour {

	public Transform GetedTran;
	public Transform AwardTran;
	public tk2dTextMesh AwardText;
	
	// 标题
	public EasyFontTextMesh achievementTitleText;
	// 成就内容
    public EasyFontTextMesh achivementDescText;
	
	// 数量
	public EasyFontTextMesh countText;
	public GameObject progressBar;
	
	public GameObject colliderObj;
	
	
	private int curCount;//已经达到的数量
	private int totalCount;//目标数量
	private int curAchievementId; //成就Id
	private int[] curAwardType;
	private int[] curAwardNum;//当前成就完成后的奖励数量
	
	private AchievementCheckType checkType;
	
	/**
	 * 初始化
	 */
	public void Init(int achievementId,int index,bool isGet) {
		curAchievementId = achievementId;
		//获取当前类型的奖励类型
		curAwardType = AchievementData.Instance.GetAwardType(achievementId);
		//获取当前奖励数量
		curAwardNum = AchievementData.Instance.GetAwardNum(achievementId);
		//根据type 设置文字和场景
		achievementTitleText.text = AchievementData.Instance.GetTitleName(achievementId);
		achivementDescText.text = AchievementData.Instance.GetDescription(achievementId);
		
		//获取当前按成就
		checkType = (AchievementCheckType)AchievementData.Instance.GetCheckType(achievementId);
		// Daily rows read progress from the daily state by index; every other check type reads the
		// total state.
		if(checkType == AchievementCheckType.Meiri) {
			curCount = (int)SingletonBase<PlayerData>.Instance.GetMeiRiState(index);
		}else{
		    curCount = (int)SingletonBase<PlayerData>.Instance.GetCurTotalAchievementState(index);
		}
		totalCount = AchievementData.Instance.GetTargetNum(achievementId);
		countText.text = curCount+"/"+totalCount;
		
		// Progress is the fraction of the target, e.g. 3 of 5 gives 0.6.
		progressBar.GetComponent<ProgressBar>().SetProgress((float)curCount/(float)totalCount);
		// An unfinished row shows only the first award amount and turns off the collider, so it
		// can't be clicked. A finished row shows the claimed marker when isGet is true, and
		// otherwise turns on the collider so GetBtn can be reached.
		if(curCount < totalCount) {
			AwardTran.gameObject.SetActive(true);
			GetedTran.gameObject.SetActive(false);
			colliderObj.SetActive(false);
			
			AwardText.text = curAwardNum[0].ToString();
			
		}else{
			AwardTran.gameObject.SetActive(false);
			if(isGet) {
				GetedTran.gameObject.SetActive(true);
				colliderObj.SetActive(false);
			}else{
			    GetedTran.gameObject.SetActive(false);	
				colliderObj.SetActive(true);
			}
			
		}
	}
	
	public void GetBtn() {
		if(curCount < totalCount) {
			Debug.Log("achievement no finish");
		}else{
		    //表示成就完成 可以获取奖励
			//增加成就点数或者金币
			for(int i = 0;i < curAwardType.Length ; i++) {
				// The award type and award count arrays pair by index; each type number is cast to
				// PlayerData.ItemType.
				SingletonBase<PlayerData>.Instance.AddItemNum((PlayerData.ItemType)(curAwardType[i]),curAwardNum[i]);
				Debug.Log(((PlayerData.ItemType)(curAwardType[i]))+" "+curAwardNum[i]);
			}
			
			GetedTran.gameObject.SetActive(true);
			colliderObj.SetActive(false);
			AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
			
		  	//将已经获取的成就Id
			if(checkType == AchievementCheckType.Meiri) {
			     SingletonBase<PlayerData>.Instance.AddMeiRiAlreadyGet(curAchievementId);
			}else{
				 SingletonBase<PlayerData>.Instance.AddTotalAlreadyGet(curAchievementId);
			}
		}
	}
} 
