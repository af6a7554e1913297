/*
 * Only in WuJin mode, shows a distance banner each time the run passes the next target and raises
 * the run speed. Targets go 500, 1000, 2000, then 4000, 6000 and up. gameData is cached before the
 * mode check, so OnDisable's removal still runs in other modes, where it removes a handler never
 * added.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
public class RunDistance : MonoBehaviour
{
	Transform DistanceTextTran;
	int TargetIndex;
	int[] DistanceArray = new int[] { 500, 1000, 2000 };
	// The run's data subscribed to, so OnDisable looks up no GameData while the scene closes.
	GameData gameData;
	void OnEnable()
	{
		gameData = MonoSingletonBase<GameData>.Instance;
		if (SingletonBase<PlayerData>.Instance.GetGameMode().CompareTo("WuJin") != 0)
		{
			return;
		}
		MonoSingletonBase<GameData>.Instance.RunDistanceEvent += RunDistanceChange;
		DistanceTextTran = transform;
		TargetIndex = 0;
	}

	void OnDisable()
	{
		gameData.RunDistanceEvent -= RunDistanceChange;
	}

	int GetTargetDistance() {
		// From index 3 the target is 2000 times (index minus 1): index 3 gives 4000, index 4 gives
		// 6000.
		if (TargetIndex < 3) {
			return DistanceArray[TargetIndex];
		}
		else {
			return 2000 * (TargetIndex - 1);
		}

	}

	void RunDistanceChange(float runDistance) {
		if (runDistance >= GetTargetDistance()) {
			// The coroutine runs to its first yield before TargetIndex grows, so the banner shows
			// the target just reached.
			StartCoroutine("ShowRunDistance");
			TargetIndex++;
			AddRunSpeed();
		}
	}

	IEnumerator ShowRunDistance() {
		DistanceTextTran.GetComponent<EasyFontTextMesh>().text = GetTargetDistance() + "m";
		// Moves the text to height 200, then after 2.5 seconds on to 500.
		HOTween.To(DistanceTextTran, 1.5f, new TweenParms().Prop("localPosition", new Vector3(0, 200, 0)).Ease(EaseType.EaseOutBounce));
		yield return new WaitForSeconds(2.5f);
		HOTween.To(DistanceTextTran, 1.5f, new TweenParms().Prop("localPosition", new Vector3(0, 500, 0)).Ease(EaseType.EaseOutBounce));
	}


	void AddRunSpeed() {
		// Checked before adding, so speed can end up to 2 above the maximum.
		if (MonoSingletonBase<GameData>.Instance.IsWuJingMode && MonoSingletonBase<GameData>.Instance.runSpeed < MonoSingletonBase<GameData>.Instance.maxRunSpeed) {
			MonoSingletonBase<GameData>.Instance.runSpeed += 2f;
			MonoSingletonBase<GameData>.Instance.origRunSpeed += 2f;
		}
	}
}
