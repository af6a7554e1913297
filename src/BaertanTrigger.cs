/*
 * Plays the Attack clip and then Idle on the assigned Animation when a collider tagged Player
 * enters the trigger, holding the sequence while the game is paused.
 */
using UnityEngine;
using System.Collections;

public class BaertanTrigger : MonoBehaviour
{
	public Animation animControl;
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			StartCoroutine(PlayAnim());
		}
	}

    IEnumerator PlayAnim()
    {
        // Replays Attack each frame until it is 95% through, then switches to Idle once and ends.
        while (animControl["Attack"].normalizedTime < 0.95)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return 0;
            }

            animControl.Play("Attack");
            yield return 0;
        }
         animControl.Play("Idle");
         yield return 0;
    }
}
