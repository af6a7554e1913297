/*
 * Obstacle that plays Stand on spawn, plays a Change clip followed by Idle when triggered, and on
 * contact runs the base hit logic before adding a tip, the player's attack action and 20 score.
 * The Change stage replays the clip each frame until it is 95% through and waits while the game is
 * paused.
 */
using UnityEngine;
using System.Collections;

public class WoodleStrange : ObstacleBase
{
    public Animation animControl;

    public override void PlayItemAnimation()
    {
        animControl.Play("Stand");
    }

    public void Action()
    {
        StartCoroutine(PlayAnim());
    }

    IEnumerator PlayAnim()
    {
        while (animControl["Change"].normalizedTime < 0.95)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return 0;
            }

            animControl.Play("Change");
            yield return 0;
        }
        animControl.Play("Idle");
        yield return 0;
    }

    public override void GetItem()
    {
        // The base logic runs first, and the extra effects below follow on every contact, since
        // nothing guards them.
        base.GetItem();

        TipPoolManager.Instance.Show();
        PlayerController.Instance.PlayAttackAction();

        MonoSingletonBase<GameData>.Instance.ScoreCount += 20;
    }
}
