/*
 * Pickup that starts the player's must-kill skill over GameData.MustKillDistance and then hides,
 * unless the player is enlarged, in which case nothing happens and it stays. Its animation and
 * particle start on spawn and are stopped, with the particle hidden, before the base reset.
 */
using UnityEngine;

public class Mustkill : PropsBase
{

    public ParticleSystem particle;

    public Animation anim;

    public override void GetItem()
    {
        if (MonoSingletonBase<GameData>.Instance.curPlayerState == PlayerState.Enlarge)
            return;

        PlayerController.Instance.StartMustKillSkill(GameData.MustKillDistance);

        HideObj();
    }

    public override void PlayItemAnimation()
    {
        particle.gameObject.SetActive(true);
        anim.Play(); particle.Play();
    }

    public override void Reset()
    {
        anim.Stop();
        particle.Stop();

        particle.gameObject.SetActive(false);

        base.Reset();
    }

}
