/*
 * Tracks a level's three goals on a HUD and ends the level. Init reads the level's target string
 * and step counts, lays out the icons and star rows, and must run before UpdateState, because it
 * fills MissionStepCount, targetArr and itemPool. Each UpdateState call passes the current count
 * to FinishMissionEvent, which updates missionAlreadyGet and starts the FinishEffect banner
 * coroutine, then tweens the marker and bar to match. In a time-limit mission (mission id 14) all
 * three goals are held at the start and are lost as the count moves. DelayCheckWin calls Win,
 * first waiting for the player to return to Normal if a transform or jump is running.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;
using Holoville.HOTween;

public class MissionState : MonoBehaviour
{
	public static MissionState Instance;

	public tk2dSprite MissonIcon, AotemanIcon;
	public tk2dSlicedSprite Progress;
	public Transform TargetTran, Star1Tran, Star2Tran, Star3Tran;

	public EasyFontTextMesh FinishMission;
	public tk2dTextMesh CurMissionCount;
	
	public bool IsHalfMission;

	/// <summary>
	/// Three thresholds from LevelData, one per star row, indexed by goal number minus one.
	/// </summary>
	private int[] MissionStepCount;
	/// <summary>
	/// The marker moves along y from this start position to AotemanMaxPos, a span of 310 units
	/// scaled by the 0 to 1 progress value.
	/// </summary>
	private Vector3 AotemanOriPos = new Vector3(0, -370, 0); 
	private Vector3 AotemanMaxPos = new Vector3(0, -60, 0);
	/// <summary>
	/// The bar width goes from 10 to 300 as progress goes from 0 to 1.
	/// </summary>
	private float ProgressOriLength = 10f;
	private float ProgressMaxLength = 300f;
	
	//已经达成的目标数
	private int missionAlreadyGet =0;
	public int MissionAlreadyGet {
		get { return missionAlreadyGet; }
	}

	private bool isTimeLimitMission = false;
	private SpawnPool itemPool;
	[HideInInspector]
	public Transform tempTran;
	private string[] targetArr;

	/// <summary>
	/// In WuJin mode the object is hidden and Instance is left unset. Index 0 of the colon-split
	/// target string is used as a sprite name and index 2 as the mission text.
	/// </summary>
	public void Init() {
		if(SingletonBase<PlayerData>.Instance.GetGameMode() == "WuJin") {
			gameObject.SetActive(false);
			return;
		}

		string modelIcon = ModelData.Instance.GetPlayerIcon(SingletonBase<PlayerData>.Instance.GetSelectedModel());
		string levelTargetStr = LevelData.Instance.GetLevelTargetStr(SingletonBase<PlayerData>.Instance.GetSelectedLevel());
		targetArr = levelTargetStr.Split(':');

		Instance = this;
		gameObject.SetActive(true);
		if(itemPool == null) {
			itemPool = PoolManager.Pools["ItemPool"];
		}
		// A time-limit mission starts with all three goals held and loses them. Its stars sit 100
		// units lower and its goal icon sits at the top.
		if(LevelData.Instance.GetMissionId(SingletonBase<PlayerData>.Instance.GetSelectedLevel()) == 14) {
			isTimeLimitMission = true;
			missionAlreadyGet = 3;
		} else {
			isTimeLimitMission = false;
			missionAlreadyGet = 0;
		}

		if(isTimeLimitMission) {
			MissonIcon.transform.localPosition = new Vector3(0, -60, 0);
			AotemanIcon.transform.localPosition = AotemanOriPos;
			Star1Tran.localPosition = new Vector3(12, -300,0);
			Star2Tran.localPosition = new Vector3(12, -200,0);
			Star3Tran.localPosition = new Vector3(12, -100,0);
		} else {
			MissonIcon.transform.localPosition = new Vector3(0, -370, 0);
			AotemanIcon.transform.localPosition = AotemanOriPos;
			Star1Tran.localPosition = new Vector3(12, -200,0);
			Star2Tran.localPosition = new Vector3(12, -100,0);
			Star3Tran.localPosition = new Vector3(12, 0,0);
		}
		
		ShowMission.Instance.SetMissionIcon(targetArr[0]);
		ShowMission.Instance.SetMissionText(targetArr[2]);
		MissonIcon.SetSprite(targetArr[0]);
		AotemanIcon.SetSprite(modelIcon);
		MissionStepCount = LevelData.Instance.GetLevelTargetCountArr(SingletonBase<PlayerData>.Instance.GetSelectedLevel());
		
		// Time-limit rows show the bare threshold with the icon on. Normal rows show "X" plus the
		// threshold with the icon off until that goal is reached.
		for(int i = 0; i < MissionStepCount.Length; i++) {
			if(isTimeLimitMission) {
				TargetTran.FindChild("Star" + (i + 1)).FindChild("Count").GetComponent<tk2dTextMesh>().text = MissionStepCount[i].ToString();
				TargetTran.FindChild("Star" + (i + 1)).FindChild("Icon").gameObject.SetActive(true);
			} else {
				TargetTran.FindChild("Star" + (i + 1)).FindChild("Count").GetComponent<tk2dTextMesh>().text = "X" + MissionStepCount[i];
				TargetTran.FindChild("Star" + (i + 1)).FindChild("Icon").gameObject.SetActive(false);
			}
		}

		// Sets the bar and marker for a count of zero, then hides any banner this call may have
		// started.
		UpdateState(0f);
		FinishMission.gameObject.SetActive(false);
	}

	public void UpdateState(float num) {
		
		Vector3 movePos;
		float progressPos;
		// Whole count only; with IsHalfMission it is doubled before goal checks and the counter
		// text, and num for the bar and marker below.
		int tempCount = int.Parse(Mathf.Floor(num).ToString());

		if(IsHalfMission) {
			tempCount *= 2;
			num *= 2;
		}

		FinishMissionEvent(tempCount);

		// With counts 30, 20, 10, num 15 and two goals left: (20 - 15) * 0.33 / (20 - 10) = 0.165,
		// so progress = 0.33 + 0.165 = 0.495.
		if(isTimeLimitMission) {
			if(missionAlreadyGet > 0 && missionAlreadyGet < 3) {
				float temp = (MissionStepCount[missionAlreadyGet - 1] - num) * 0.33f / (MissionStepCount[missionAlreadyGet - 1] - MissionStepCount[missionAlreadyGet]);
				progressPos = (missionAlreadyGet - 1) * 0.33f + temp;
			} else if(missionAlreadyGet == 3) {
				progressPos = 0.66f + (MissionStepCount[2] - num) * 0.33f / MissionStepCount[2];
			} else {
				progressPos = 0f;
			}
			if(progressPos < 0f) {
				progressPos = 0f;
			}
		} else {
			// With counts 10, 20, 30 and num 15, one goal is reached: (15 - 10) * 0.33 / (20 - 10)
			// = 0.165, so progress = 0.495. That moves the marker to y = -370 + 310 * 0.495 ≈
			// -216.5 and sets the bar width to 10 + 290 * 0.495 ≈ 153.6.
			if(missionAlreadyGet > 0 && missionAlreadyGet < 3) {
				float temp = (num - MissionStepCount[missionAlreadyGet - 1]) * 0.33f / (MissionStepCount[missionAlreadyGet] - MissionStepCount[missionAlreadyGet - 1]);
				progressPos = missionAlreadyGet * 0.33f + temp;
			} else {
				progressPos = num * 0.33f / MissionStepCount[0];
			}
		
			if(progressPos > 1f || missionAlreadyGet >= 3) {
				progressPos = 1f ;
			}
		}
		
		if(isTimeLimitMission) {
			CurMissionCount.text = tempCount.ToString();
		} else {
			CurMissionCount.text = "X" + tempCount.ToString();
			// A flying icon is spawned from the pool on every call in normal mode, but only on
			// high quality.
			if(QualitySetting.IsHighQuality) {
				itemPool.Spawn("UIMissionIcon").GetComponent<UIMissinAnim>().Anim(new Vector3(-190, -45, 0), targetArr[0]);
			}
		}
		movePos = AotemanOriPos + new Vector3(0, (AotemanMaxPos.y - AotemanOriPos.y) * progressPos, 0);
		Vector2 targetSize = new Vector2(ProgressOriLength + (ProgressMaxLength - ProgressOriLength) * progressPos, Progress.dimensions.y);

		HOTween.To(AotemanIcon.transform, 0.3f, new TweenParms().Prop("localPosition", movePos));
		HOTween.To(Progress , 0.3f, new TweenParms().Prop("dimensions", targetSize));

	}

	
	/// <summary>
	/// The loops run from goal 3 down to goal 1 and stop at the first match. In normal mode a goal
	/// only counts once it is above the current total, so missionAlreadyGet never goes down. In
	/// time-limit mode missionAlreadyGet becomes the highest i whose threshold is still above num,
	/// and stays the same if none is.
	/// </summary>
	private void FinishMissionEvent(float num) {

		if(isTimeLimitMission) {
			for(int i = 3; i > 0; i--) {
				if(num < MissionStepCount[i - 1]) {
					if(missionAlreadyGet != i) {
						// A drop in the held count hides the icon of the next row up and shows the
						// banner for that row number.
						TargetTran.FindChild("Star" + (i + 1)).FindChild("Icon").gameObject.SetActive(false);
						StartCoroutine("FinishEffect", (i + 1).ToString());
					}
					missionAlreadyGet = i;
					break;
				}
			}
		} else {
			for(int i = 3; i > 0; i--) {
				if(num >= MissionStepCount[i - 1] && i > missionAlreadyGet) {
					missionAlreadyGet = i;
					tempTran = TargetTran.FindChild("Star" + (i)).FindChild("Icon");
					tempTran.localScale = Vector3.one;
					TargetTran.FindChild("Star" + (i)).FindChild("Icon").gameObject.SetActive(true);
					// The icon pops in from 3.2 times its size.
					HOTween.From(tempTran, 0.5f, new TweenParms().Prop("localScale", new Vector3(3.2f, 3.2f, 3.2f)).Ease(EaseType.EaseInOutBack));
					StartCoroutine("FinishEffect", (i).ToString());
					break;
				}
			}	
		}

	}

	/// <summary>
	/// The banner grows in over 0.3 s and stays up for 1.3 s. In normal mode, goals 1 to 3 each
	/// play their own voice line.
	/// </summary>
	IEnumerator FinishEffect(string Id) {
		if(isTimeLimitMission) {
			FinishMission.text="目标 " + Id + " 失败";
		} else {
			FinishMission.text = "目标 " + Id + " 完成";
			
			switch(int.Parse(Id)) {
			case 1:
				AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanSayOne);
				break;
			case 2:
				AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanSayThree);
				break;
			case 3:
				AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanSayFive);
				break;
			}	
		}
		FinishMission.gameObject.SetActive(true);
		FinishMission.transform.localScale = Vector3.zero;
		HOTween.To(FinishMission.transform, 0.3f, new TweenParms().Prop("localScale", new Vector3(1f, 1f, 1f)));
		yield return new WaitForSeconds(1.3f);
		HOTween.To(FinishMission.transform, 0.3f, new TweenParms().Prop("localScale", Vector3.zero));
		FinishMission.gameObject.SetActive(false);
	}

	/// <summary>
	/// The 0.6 s delay is followed by a frame-by-frame wait while the game is paused.
	/// </summary>
	public IEnumerator DelayCheckWin() {
		yield return new WaitForSeconds(0.6f);
		while(MonoSingletonBase<GameData>.Instance.IsPause) {
			yield return 0;
		}
	
		if(IsChangeWin()) {
			MonoSingletonBase<GameData>.Instance.PlayerStateChangeEvent += ChangePlayerState;
		} else {
			Win();
		}
	}
	
	//true代表有变身、冲火的动作，需要等待
	private bool IsChangeWin() {
		// These four states all count as transient, and winning waits until the player leaves
		// them.
		if(MonoSingletonBase<GameData>.Instance.curPlayerState == PlayerState.Enlarge ||
			MonoSingletonBase<GameData>.Instance.curPlayerState == PlayerState.Fly ||
			MonoSingletonBase<GameData>.Instance.curPlayerState == PlayerState.PreFly ||
			MonoSingletonBase<GameData>.Instance.curPlayerState == PlayerState.SpringJump) {
			return true;
		}
		return false;
	}

	private void ChangePlayerState(PlayerState state) {
		switch(state) {
		case PlayerState.Normal:
			// Unsubscribes only on the change to Normal, so PreFly going on to Fly still waits.
			MonoSingletonBase<GameData>.Instance.PlayerStateChangeEvent -= ChangePlayerState;
			Win();
			break;
		}
	}
	//过关处理
	public void Win() {
		MonoSingletonBase<GameData>.Instance.Win();
		MonoSingletonBase<CreateItemGroupManage>.Instance.Win();
		CameraFollow.Instance.Win();
		CameraController.Instance.Win();
		UIManager.Instance.Win();
		//玩家如果还是护盾，取消掉
		if(PlayerController.Instance.CheckProtectShield()) {
			PlayerController.Instance.HideProtectShield();
		}
	}
	
}
