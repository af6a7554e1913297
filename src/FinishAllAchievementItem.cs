/*
 * Shows the bonus row for finishing all daily achievements (type 1) or all achievements of the
 * current overall type (any other type). Init loads the award lists, claimable state, claimed flag
 * and counts from PlayerData. It spawns award icons under AwardContainer and sets the progress
 * text, the bar and whether the claimed marker or the button is shown. While enabled, the item
 * listens to AchievementCheckManage.AchievementChange to refresh its state and count. GetBtn
 * grants the awards when the bonus is claimable and not yet claimed, then saves the claimed flag.
 * For overall bonuses below TotalDaRen, it then asks AchievementBox to rebuild the list with the
 * next type.
 */
using UnityEngine;

//完成所有成就
public class FinishAllAchievementItem : MonoBehaviour {
	
	public GameObject progressBar;
	public tk2dTextMesh countText;
	
	public Transform AwardContainer;
	public Transform GetedTran;
	public Transform GetBtnTran;
	
	public tk2dTextMesh Title;
	
	private int curFinishCount;//当前完成数量
	private int totalFinishCount;//目标完成数量
	private int[] curAwardType;
	private int[] curAwardNum;//当前奖励数量
	
	//绘制前端的图片
	private string[] iconName = new string[] {"score","golden_1","jewel","protect_shield","aircraft","duble_coin","must_kill"};
 
    //成就状态
	private int state;
	
	//完成成就后是否已经获取
	private int isGet;
	
	/// <summary>
	/// A value of 1 selects daily data in Init, AchievementChange and GetBtn; any other value
	/// selects overall data.
	/// </summary>
	private int itemType;
	
	private Object achievementAwardItemObj;
	private Transform achievementAwardItemTran;
	
	/**
	 * 初始化参数
	 */
	public void Init(int type) {
		itemType = type;
		//根据type来判断获取每日成就还是总成就的数据
		if(achievementAwardItemObj == null) {
			achievementAwardItemObj = Resources.Load("UIScene/AchievementAwardItem");
		}
		if(type == 1) {
			 curAwardType = SingletonBase<PlayerData>.Instance.GetMeiRiAllFinishAwardType();
			 curAwardNum = SingletonBase<PlayerData>.Instance.GetMeiRiAllFinishAwardNum();
	         state = SingletonBase<PlayerData>.Instance.GetMeiRiAllFinishAwardState();
             isGet = SingletonBase<PlayerData>.Instance.GetMeiRiAllFinishAwardAlreadyGet();
			
			// A null claimed list counts as zero finished achievements.
			if(SingletonBase<PlayerData>.Instance.GetMeiRiAlreadyGet() == null) {
				curFinishCount = 0;
			}else{
		        curFinishCount = SingletonBase<PlayerData>.Instance.GetMeiRiAlreadyGet().Length;
			}
			// The daily target is the number of daily achievement ids.
			totalFinishCount = SingletonBase<PlayerData>.Instance.GetMeiRiAchievementIds().Length;
			achievementAwardItemTran = ((GameObject)UnityEngine.Object.Instantiate(achievementAwardItemObj)).transform;
			achievementAwardItemTran.parent = AwardContainer;
			// The daily bonus shows only its first award, as one icon at full scale centered at y
			// -50.
			achievementAwardItemTran.localPosition = new Vector3(0f,-50f,0f);
			achievementAwardItemTran.localScale = Vector3.one;
			achievementAwardItemTran.GetComponent<AchievementAwardItem>().InitItem(curAwardNum[0],iconName[curAwardType[0]]);
		    
		}else{
			 curAwardType = SingletonBase<PlayerData>.Instance.GetTotalAllFinishAwardType();
			 curAwardNum = SingletonBase<PlayerData>.Instance.GetTotalAllFinishAwardNum();
	         state = SingletonBase<PlayerData>.Instance.GetCurTotalAllFinishState();
             isGet = SingletonBase<PlayerData>.Instance.GetCurTotalAllFinishAwardAlreayGet();
		    
			if(SingletonBase<PlayerData>.Instance.GetTotalAlreadyGet() == null) {
				curFinishCount = 0;
			}else{
			    curFinishCount = SingletonBase<PlayerData>.Instance.GetTotalAlreadyGet().Length;
			}
			totalFinishCount =  SingletonBase<PlayerData>.Instance.GetTotalAchievementIds().Length;
			
			int awardNum = curAwardType.Length;
			//奖励为2的时候 需要做一些向左偏移
			if(awardNum == 1) {
				achievementAwardItemTran = ((GameObject)UnityEngine.Object.Instantiate(achievementAwardItemObj)).transform;
				achievementAwardItemTran.parent = AwardContainer;
			    achievementAwardItemTran.localPosition = new Vector3(0f,-50f,0f);
				achievementAwardItemTran.localScale = Vector3.one;
			    achievementAwardItemTran.GetComponent<AchievementAwardItem>().InitItem(curAwardNum[0],iconName[curAwardType[0]]);		
			}else{
			     for(int i = 0;i < awardNum ; i++) {
					 achievementAwardItemTran = ((GameObject)UnityEngine.Object.Instantiate(achievementAwardItemObj)).transform;
					 achievementAwardItemTran.parent = AwardContainer;
					 achievementAwardItemTran.localPosition = new Vector3(-55+i*32,-50f,0f);
					 achievementAwardItemTran.localScale = Vector3.one*0.8f;
			         achievementAwardItemTran.GetComponent<AchievementAwardItem>().InitItem(curAwardNum[i],iconName[curAwardType[i]]);		
				
				 }
			}
			
			
		}
		
		// The count reads finished, then "I", then total, e.g. "3I10", and the bar gets 0.3.
		countText.text = curFinishCount+"I"+totalFinishCount;
		progressBar.GetComponent<ProgressBar>().SetProgress((float)curFinishCount/(float)totalFinishCount);
		
		// A claimed flag of 1 hides the button and shows the claimed marker.
		if(isGet == 1) {
			GetedTran.gameObject.SetActive(true);
			GetBtnTran.gameObject.SetActive(false);
		}else{
		    GetedTran.gameObject.SetActive(false);	
			GetBtnTran.gameObject.SetActive(true);
		}
	}
	
	/**
	 * 完成数量改变事件
	 */
	void AchievementChange(int count) {
		// State and the claimed flag are read again so that GetBtn checks current values. The
		// target count set in Init is kept.
		if(itemType == 1) {
			state = SingletonBase<PlayerData>.Instance.GetMeiRiAllFinishAwardState();
            isGet = SingletonBase<PlayerData>.Instance.GetMeiRiAllFinishAwardAlreadyGet();
		}else{
			 isGet = SingletonBase<PlayerData>.Instance.GetCurTotalAllFinishAwardAlreayGet();
		     state = SingletonBase<PlayerData>.Instance.GetCurTotalAllFinishState();
		}
		// The event passes the new finished count, which replaces the one computed in Init.
		curFinishCount = count;
		countText.text = curFinishCount+"I"+totalFinishCount;
		progressBar.GetComponent<ProgressBar>().SetProgress((float)curFinishCount/(float)totalFinishCount);
	}
	
	void OnEnable() {
		// The handler is added on enable and removed on disable, so only active items receive
		// count changes.
		AchievementCheckManage.AchievementChange += AchievementChange;
	}
	
	void OnDisable() {
		AchievementCheckManage.AchievementChange -= AchievementChange;
	}
	
	/**
	 * 奖励领取按钮
	 */
	public void GetBtn() {
		//不符合条件 不能获取奖励
		if(isGet == 1) {
			// A bonus that is already claimed grants nothing more.
			return;
		}
		
		// A state of 0 means the bonus is not yet earned.
		if(state == 0) {
			return ;
		}
		
		// Award types and amounts pair by index, as in Init.
		for(int i = 0;i < curAwardType.Length ; i++) {
				SingletonBase<PlayerData>.Instance.AddItemNum((PlayerData.ItemType)(curAwardType[i]),curAwardNum[i]);
				Debug.Log(((PlayerData.ItemType)(curAwardType[i]))+" "+curAwardNum[i]);
		}
		
		//改变对应成就的状态
		if(itemType == 1) {
		    // The claimed flag is saved to PlayerData, so the next Init shows the claimed marker.
		    SingletonBase<PlayerData>.Instance.SetMeiRiAllFinishAwardAlreadyGet(1);
		}else{
		    SingletonBase<PlayerData>.Instance.SetCurTotalAllFinishAwardAlreayGet(1);
		}
		
		GetedTran.gameObject.SetActive(true);
		GetBtnTran.gameObject.SetActive(false);
		
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
		
		// While the overall achievement type is not the last, TotalDaRen, claiming this bonus rebuilds
		// the list with the next type's achievements.
		if(SingletonBase<PlayerData>.Instance.GetCurTotalAchieveType() != (int)AchievementCheckType.TotalDaRen) {
		     //重新设置成就列表 刷新下一个类型成就
		     AchievementBox.Instance.RefreshTotal();
		}
		
		
				
	}
} 
