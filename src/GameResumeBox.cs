/*
 * Ends a pause in the game. Init sets Instance, and Show blocks the Android back key, moves input
 * to the Dialog layer and runs StartNumberEffect. After 0.2 s StartNumberEffect shows 3, 2 and 1
 * for 0.8 s each with a countdown sound. It then hides the digit, re-enables the back key, clears
 * GameData.IsPause and returns input to the UI layer. ResumeGame does those last three steps at
 * once.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class GameResumeBox : MonoBehaviour
{

	public static GameResumeBox Instance;

	public tk2dSprite NumberText;

	//初始化
	public void Init ()
	{
		Instance = this;
	}

	public void Show ()
	{
		MonoSingletonBase<GameEventLayerController>.Instance.SetEventLayer (GameEventLayerController.EventLayer.Dialog);
		GameBackClickManage.Instance.AndroidBackKeyEnable = false;
		StartCoroutine ("StartNumberEffect");
	}
	
	IEnumerator StartNumberEffect ()
	{
		yield return new WaitForSeconds (0.2f);
		NumberText.gameObject.SetActive (true);
		int number = 3;
		while (number > 0) {
			NumberText.SetSprite (number.ToString ());
			// From animates the scale from 1 to the sprite's current scale on each tick.
			HOTween.From (NumberText.transform, 0.2f, new TweenParms ().Prop ("localScale", new Vector3 (1, 1, 1)));
			yield return new WaitForSeconds (0.2f);
			AudioManger.Instance.PlaySound (AudioManger.SoundName.CountDown);
			yield return new WaitForSeconds (0.6f);
			number -= 1;
		}
		NumberText.gameObject.SetActive (false);
		GameBackClickManage.Instance.AndroidBackKeyEnable = true;
		MonoSingletonBase<GameData>.Instance.IsPause = false;
		MonoSingletonBase<GameEventLayerController>.Instance.SetEventLayer (GameEventLayerController.EventLayer.UI);
	}

	public void ResumeGame(){
		GameBackClickManage.Instance.AndroidBackKeyEnable = true;
		MonoSingletonBase<GameData>.Instance.IsPause = false;
		MonoSingletonBase<GameEventLayerController>.Instance.SetEventLayer (GameEventLayerController.EventLayer.UI);
	}
}
