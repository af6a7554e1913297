/*
 * Flashes a red overlay sprite three times by tweening its alpha up to 0.25 and back down to zero.
 * The sprite is switched off after each fade-out and switched on again before the next fade-in.
 */
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class HurtEffect : MonoBehaviour
{
	public static HurtEffect Instance;

	public tk2dSprite leftSprite;

	private void Awake()
	{
		HurtEffect.Instance = this;
	}

	public void Show()
	{
		this.leftSprite.gameObject.SetActive(true);
		base.StartCoroutine("IEHurtEffect");
	}

	/// <summary>
	/// Each flash fades in for 0.3 s and then fades out for 0.3 s during the 0.5 s wait, so every
	/// flash has cleared before the next one starts.
	/// </summary>
	private IEnumerator IEHurtEffect()
	{
		this.ShowHurtEffect();
		yield return new WaitForSeconds(0.3f);
		this.HideHurtEffect();
		yield return new WaitForSeconds(0.5f);
		this.ShowHurtEffect();
		yield return new WaitForSeconds(0.3f);
		this.HideHurtEffect();
		yield return new WaitForSeconds(0.5f);
		this.ShowHurtEffect();
		yield return new WaitForSeconds(0.3f);
		this.HideHurtEffect();
		yield break;
	}

	private void ShowHurtEffect()
	{
		this.leftSprite.gameObject.SetActive(true);
		HOTween.To(this.leftSprite, 0.3f, new TweenParms().Prop("color", new Color(1f, 0f, 0f, 0.25f)));
	}

	private void HideHurtEffect()
	{
		// Every fade out deactivates the sprite on completion; the next fade in reactivates it.
		HOTween.To(this.leftSprite, 0.3f, new TweenParms().Prop("color", new Color(1f, 0f, 0f, 0f)).OnComplete(new TweenDelegate.TweenCallback(this.Hide)));
	}

	private void Hide()
	{
		this.leftSprite.gameObject.SetActive(false);
	}
}
