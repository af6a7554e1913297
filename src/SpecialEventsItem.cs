/*
 * Announces a special event. ShowText records the type in GameData, picks a banner message and
 * starts TextEffect. TextEffect pauses the music, bounces the banner in and pulses its font size
 * through TextHuxiEffect, then hides the banner and despawns it to the tip pool. It then sets the
 * event run speed: origRunSpeed + 10 with speed-up particles for every type except AwardEvent, or
 * origRunSpeed for AwardEvent. Finally it marks the event as active and shows the special-event
 * skill.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

[ExecuteInEditMode]
public class SpecialEventsItem : MonoBehaviour {
	public EasyFontTextMesh eventText;
	private float orginSize;
	private Vector3 hidePosition = new Vector3 (0, 500, 0);
	private float interval = 0.2f;
	private float factor = 0.03f;
	private float normalTime = 2;
	private float longTime = 7.5f;
	private IEnumerator huxiRoutine;
	public void ShowText(ItemType type){
		GameData.Instance.speicalEventType = type;// 临阵详细类型
		if (type == ItemType.AwardEvent) {
			eventText.text = "大量奖励！快抢啊！";
			
		}else
		if(type == ItemType.StrangeEvent){
			eventText.text = "一大波巨兽来袭！";
		}else
		if(type == ItemType.HighDifficultEvent){
			eventText.text = "高难度挑战！";
		}else
		if(type == ItemType.BossEvent){
			eventText.text = "战斗！贝蒙斯坦！";
		}
		// An ItemType outside the four listed keeps the previous text but still runs the effect.
		StartCoroutine (TextEffect ());
	}
	
	IEnumerator TextEffect(){
		AudioManger.Instance.PauseMusic ();
		AudioManger.Instance.PlaySound (AudioManger.SoundName.Blink);
		transform.localPosition = hidePosition;
		HOTween.To (transform, 0.5f, new TweenParms ().Prop ("localPosition", new Vector3 (0, 240, 0)).Ease (EaseType.EaseOutBounce));
		yield return new WaitForSeconds (0.5f);
		orginSize = eventText.Size;
		huxiRoutine = TextHuxiEffect ();
		StartCoroutine (huxiRoutine);
		yield return new WaitForSeconds (1.2f);
		AudioManger.Instance.StopSound (AudioManger.SoundName.Blink);
		AudioManger.Instance.PlaySound (AudioManger.SoundName.BattleHeigh);
		// The banner stays 0.5 + 1.2 + 2 = 3.7 s before hiding, or 9.2 s when isSpecialEventLong
		// is set.
		yield return new WaitForSeconds (GameData.Instance.isSpecialEventLong ? longTime : normalTime);
		// Stopping the pulse loop can leave a size tween running, so the tween is killed and Size
		// is restored to the value read before pulsing.
		StopCoroutine (huxiRoutine);
		HOTween.Kill (eventText);
		eventText.Size = orginSize;
		HOTween.To (transform, 0.5f, new TweenParms ().Prop ("localPosition", hidePosition).Ease (EaseType.EaseOutBounce));
		yield return new WaitForSeconds (0.5f);
		TipPoolManager.Instance.TipObjPool.Despawn(transform);
		if (GameData.Instance.speicalEventType != ItemType.AwardEvent) {
			GameData.Instance.specialEventSpeed = GameData.Instance.origRunSpeed + 10;
			GameData.Instance.runSpeed = GameData.Instance.specialEventSpeed;
			PlayerController.Instance.speedUpLooping = true; 
			PlayerController.Instance.speedUpParticle.gameObject.SetActive (true);
			PlayerController.Instance.speedUpParticle.Play();
		}else{
			GameData.Instance.specialEventSpeed = GameData.Instance.origRunSpeed;
		}
		GameData.Instance.isInSpecialEvent = true;
		PlayerUI.Instance.ShowSpecialEventSkill ();
	}
	IEnumerator TextHuxiEffect(){
		while(true){
			// One cycle lasts 2 × interval = 0.4 s and swings Size between 1.03 and 0.97 times
			// orginSize.
			HOTween.To(eventText, interval,new TweenParms().Prop("Size",orginSize*(1+factor) ).Ease(EaseType.Linear));
			yield return new WaitForSeconds(interval);
			HOTween.To(eventText, interval,new TweenParms().Prop("Size",orginSize*(1-factor) ).Ease(EaseType.Linear));
			yield return new WaitForSeconds(interval);
		}
	}

}
