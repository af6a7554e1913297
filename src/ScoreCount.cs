/*
 * Shows the running score in the sibling tk2dTextMesh by listening to GameData's ScoreCountEvent
 * while enabled. In "WuJin" mode, once the score reaches the stored highest score, it reveals
 * MaxScoreIcon with a sound and a drop-in tween.
 */
using UnityEngine;
using Holoville.HOTween;

public class ScoreCount : MonoBehaviour {
	private tk2dTextMesh creditsCountText;
	public GameObject MaxScoreIcon;
	// The run's data subscribed to, so OnDisable looks up no GameData while the scene closes.
	private GameData gameData;
	// Use this for initialization
	void OnEnable(){
		gameData = GameData.Instance;
		GameData.Instance.ScoreCountEvent += ScoreCountChange;
		creditsCountText = GetComponent<tk2dTextMesh> ();
	}

	void OnDisable(){
		gameData.ScoreCountEvent -= ScoreCountChange;
	}
	
	private void ScoreCountChange(float scoreNum){
		// The float score is truncated, not rounded, so 99.9 shows as "99".
		creditsCountText.text = "" + ((int)scoreNum).ToString ();
		if (PlayerData.Instance.GetGameMode ().CompareTo ("WuJin") != 0) {
			return;
		}
		if(scoreNum >= GameData.Instance.WuJinHighestScore){
			ShowMaxScoreIcon();
		}
	}
	private void ShowMaxScoreIcon(){
		// The icon plays its reveal once while it stays active, and never when the stored highest
		// score is 0.
		if (MaxScoreIcon.activeSelf || GameData.Instance.WuJinHighestScore==0) {
			return;
		}
		MaxScoreIcon.SetActive (true);
		AudioManger.Instance.PlaySound (AudioManger.SoundName.AotemanSayFive);
		// From starts the icon 300 units lower at scale 5 and bounces it back to its current
		// position and scale over one second.
		HOTween.From (MaxScoreIcon.transform, 1.0f, new TweenParms ().Prop ("localPosition", MaxScoreIcon.transform.localPosition + new Vector3 (0, -300, 0)).Prop ("localScale", new Vector3 (5, 5, 5)).Ease (EaseType.EaseOutBounce));
	}

}
