/*
 * Magnet pickup whose animation and particles start in PlayItemAnimation. Collecting it starts the
 * player's magnet check for MagnetUseTime multiplied by GameData's MagnetUseTimeAddPercent.
 */
using UnityEngine;

public class Magnet : PropsBase {

	public Animation anim;
	public ParticleSystem particle;

	public override void GetItem () {
		PlayerController.Instance.StartMagnetCheck (GameData.MagnetUseTime * MonoSingletonBase<GameData>.Instance.MagnetUseTimeAddPercent);
		HideObj();
	}

	public override void PlayItemAnimation () {
		anim.Play ();
		particle.gameObject.SetActive(true);
		particle.Play ();
	}

	public override void Reset () {
		anim.Stop();
		particle.Stop();
		particle.gameObject.SetActive(false);
		base.Reset ();
	}

}
