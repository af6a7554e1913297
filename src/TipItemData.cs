/*
 * Pooled floating tip that shows a "+N" gain for power, score or coins. Show stores the type,
 * amount and spawn position, activates the object and starts ShowEffect. ShowEffect enables only
 * the matching label, sizes it by the amount, holds for half a second, rises for another half
 * second, then hands the transform back to TipPoolManager. Power tips also play the charge
 * particles through PlayParticle.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;


public class TipItemData : MonoBehaviour {
	public EasyFontTextMesh coinTipsText;
	public EasyFontTextMesh energyTipsText;
	public EasyFontTextMesh scoreTipsText;

	public EasyFontTextMesh coinNumText;
	public EasyFontTextMesh energyNumText;
	public EasyFontTextMesh scoreNumText;
	public ParticleSystem chongNeng1;

	/// <summary>
	/// 激活时弹出的位置
	/// </summary>
	private Vector3 textPos = Vector3.zero;

	private TipType tipType;
	private int tipNumber;
	private Vector3 upPos = default(Vector3);
	private Transform targetTran;
	public void Show(TipType type,int number,Vector3 pos){
		this.tipType = type;
		this.tipNumber = number;
		this.textPos = pos;
		gameObject.SetActive (true);
		StartCoroutine ("ShowEffect");
	}
	IEnumerator ShowEffect(){
		switch (tipType) {
		case TipType.Power:
			coinTipsText.gameObject.SetActive(false);
			energyTipsText.gameObject.SetActive(true);
			targetTran= energyTipsText.transform;
			scoreTipsText.gameObject.SetActive(false);
			energyNumText.text = "+"+tipNumber;
			PlayParticle();
			break;
		case TipType.Score:
			coinTipsText.gameObject.SetActive(false);
			energyTipsText.gameObject.SetActive(false);
			scoreTipsText.gameObject.SetActive(true);
			targetTran= scoreTipsText.transform;
			scoreNumText.text = "+"+tipNumber;
			break;
		case TipType.Golden:
			coinTipsText.gameObject.SetActive(true);
			targetTran=coinTipsText.transform;
			energyTipsText.gameObject.SetActive(false);
			scoreTipsText.gameObject.SetActive(false);
			coinNumText.text = "+"+tipNumber;
			break;
		default:
			break;
		}

		// Larger amounts get a bigger label and a longer rise. For example, 120 gives scale 1.4
		// and a 100-unit rise, 60 gives 1.2 and 70, and anything under 50 gives 1 and 50.
		if (tipNumber >= 100) {
			targetTran.localScale =Vector3.one * 1.4f;
			targetTran.localPosition = new Vector3(-110,-155,0);
			upPos = new Vector3(0f, 100f, 0f);
		}else
		if (tipNumber >= 50) {
			targetTran.localScale =Vector3.one * 1.2f;
			targetTran.localPosition = new Vector3(-120,-155,0);
			upPos = new Vector3(0f, 70f, 0f);
		}else{
			targetTran.localScale =Vector3.one;
			targetTran.localPosition = new Vector3(-125,-155,0);
			upPos = new Vector3(0f, 50f, 0f);
		}

		// The position is reset from the stored spawn point because a pooled instance keeps
		// wherever its last rise ended.
		transform.localPosition = textPos; 
		yield return new WaitForSeconds(0.5f);
		HOTween.To(transform, 0.5f,new TweenParms().Prop("localPosition",textPos + upPos).Ease(EaseType.EaseOutCubic));
		yield return new WaitForSeconds(0.5f);
		TipPoolManager.Instance.Recycle (transform);
	}
	private void PlayParticle(){
		if (chongNeng1 != null) {
			// The local particle sits 40 units right of the tip. The blue chongNeng effect is
			// spawned whether or not chongNeng1 is assigned.
			chongNeng1.transform.localPosition = new Vector3(40,0,0);
			chongNeng1.gameObject.SetActive (true);
			chongNeng1.Play();
		}
		TipPoolManager.Instance.SpawnChongNeng(TipPoolManager.CNParticleType.Blue);
	}
}
