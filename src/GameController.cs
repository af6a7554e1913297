/*
 * On Start it initialises the UI, mission, game data, road, item group and player managers in that
 * order, then sets the fog range by quality. When the app returns from the background mid-run, it
 * pauses the game and shows the resume box.
 */
using UnityEngine;
public class GameController : MonoBehaviour
{
	void Start ()
	{
		UIManager.Instance.Init ();
		SingletonBase<MissionCheckManager>.Instance.Init ();
		MonoSingletonBase<GameData>.Instance.Init ();
		MonoSingletonBase<CreateRoadManage>.Instance.Init ();
		MonoSingletonBase<CreateItemGroupManage>.Instance.Init ();
		PlayerController.Instance.Init ();
		if (!QualitySetting.IsHighQuality) {
			RenderSettings.fogStartDistance = 20;
			RenderSettings.fogEndDistance = 80;
		} else {
			RenderSettings.fogStartDistance = 30;
			RenderSettings.fogEndDistance = 100;
		}
	}
	/// <summary>
	/// 当应用被暂停的时候显示继续游戏界面
	/// </summary>
	/// <param name="isPause"></param>
	void OnApplicationPause (bool isPause)
	{
		// Nothing happens on going to the background; the checks run only when the app resumes.
		if (isPause) {
		} else {
			if (MonoSingletonBase<GameData>.Instance.isStartRun &&
				!MonoSingletonBase<GameData>.Instance.IsPause &&
				!MonoSingletonBase<GameData>.Instance.isWin &&
				!MonoSingletonBase<GameData>.Instance.IsDead) {
				MonoSingletonBase<GameData>.Instance.IsPause = true;
				GameResumeBox.Instance.Show ();
			}
		}
	}

}
