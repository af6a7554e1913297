/*
 * Plays a hit animation in which the HitMonster transform drops in from one side of the screen,
 * triggers a camera shake and slides back down before it is hidden again. ShowHitEffect picks the
 * side from the sign of flyPos.x, and isShowing turns away new calls until the running coroutine
 * clears it at its end.
 */
using System;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;
using Random = UnityEngine.Random;

public class HitScreenEffect : MonoBehaviour
{
	public static HitScreenEffect Instance;

	public Transform HitMonster;

	public bool isShowing;

	/// <summary>
	/// Instance is only set here, so any caller running before this object's Start finds it null.
	/// </summary>
	private void Start()
	{
		Instance = this;
	}

	public void ShowHitEffect(Vector3 flyPos)
	{
		if (this.isShowing)
		{
			return;
		}
		this.isShowing = true;
		this.HitMonster.gameObject.SetActive(false);
		// A positive x runs the right-side animation, and any other value, zero included, runs the
		// left-side one.
		if (flyPos.x > 0f)
		{
			base.StartCoroutine(this.HitRightAnim());
		}
		else
		{
			base.StartCoroutine(this.HitLeftAnim());
		}
	}

	private IEnumerator HitRightAnim()
	{
		// The integer Range excludes its upper bound, so randomX is 6 to 12, and every tween in
		// this run keeps that x.
		float randomX = (float)Random.Range(6, 13);
		this.HitMonster.localRotation = Quaternion.Euler(0f, 0f, 180f);
		this.HitMonster.localPosition = new Vector3(randomX, 16f, 50f);
		yield return new WaitForSeconds(0.3f);
		this.HitMonster.gameObject.SetActive(true);
		// The shake fires when this 0.2 s approach completes, well inside the 0.5 s wait that
		// follows.
		HOTween.To(this.HitMonster, 0.2f, new TweenParms().Prop("localPosition", new Vector3(randomX, (float)Random.Range(6, 16), 33f)).OnComplete(new TweenDelegate.TweenCallback(this.ScreenShake)));
		yield return new WaitForSeconds(0.5f);
		HOTween.To(this.HitMonster, 0.5f, new TweenParms().Prop("localPosition", new Vector3(randomX, 4f, 33f)));
		yield return new WaitForSeconds(1f);
		HOTween.To(this.HitMonster, 1f, new TweenParms().Prop("localPosition", new Vector3(randomX, -12f, 33f)).Ease(EaseType.EaseInOutQuart));
		yield return new WaitForSeconds(0.5f);
		// This hides the monster halfway through the 1 s exit tween and frees isShowing about 2.3
		// s after the run started.
		this.HitMonster.gameObject.SetActive(false);
		this.isShowing = false;
	}

	private IEnumerator HitLeftAnim()
	{
		float randomX = (float)Random.Range(-12, -8);
		this.HitMonster.localRotation = Quaternion.Euler(0f, 0f, 0f);
		this.HitMonster.localPosition = new Vector3(randomX, 3f, 50f);
		yield return new WaitForSeconds(0.3f);
		this.HitMonster.gameObject.SetActive(true);
		HOTween.To(this.HitMonster, 0.2f, new TweenParms().Prop("localPosition", new Vector3(randomX, (float)Random.Range(-2, -12), 33f)).OnComplete(new TweenDelegate.TweenCallback(this.ScreenShake)));
		yield return new WaitForSeconds(0.5f);
		HOTween.To(this.HitMonster, 0.5f, new TweenParms().Prop("localPosition", new Vector3(randomX, -14f, 33f)));
		yield return new WaitForSeconds(1f);
		HOTween.To(this.HitMonster, 1f, new TweenParms().Prop("localPosition", new Vector3(randomX, -26f, 33f)).Ease(EaseType.EaseInOutQuart));
		yield return new WaitForSeconds(0.5f);
		this.HitMonster.gameObject.SetActive(false);
		this.isShowing = false;
	}

	private void ScreenShake()
	{
		CameraFollow.Instance.ActiveShake();
	}
}
