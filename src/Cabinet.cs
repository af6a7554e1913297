/*
 * Throws an obstacle sideways in an arc when the player triggers it, then plays a particle and a
 * short wobble on landing. Action picks the horizontal push from the sign of the world x and
 * starts Move, which integrates a velocity under gravity until y drops below 0. Reset undoes the
 * rotation and stops and hides the particle.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class Cabinet : ObstacleBase
{

    public ParticleSystem pratice;

    /// <summary>
    /// Local velocity: y starts at 20 and loses grative (80) per second, while x changes by offSet
    /// per second.
    /// </summary>
    Vector3 directMove = new Vector3(20, 20, 0);
    float grative = 80;
    float offSet = 16;

    public void Action()
    {
        // From x > 0 the x speed starts at -20 and offSet +16 shrinks it, e.g. to -4 after one
        // second; at x exactly 0 the values from the previous call are kept.
        if (transform.position.x > 0)
        {
            directMove.x = -20;
            offSet = 16;
        }
        else if (transform.position.x < 0)
        {
            directMove.x = 20;
            offSet = -16;
        }
        else
        {
            Debug.Log("Cabinet pos is error");
        }

		StartCoroutine(Move());
	}

	IEnumerator Move()
	{
        // With y speed 20 and gravity 80 the peak comes at 0.25 s, so an object starting at y = 0
        // falls below 0 again after about 0.5 s.
        while (transform.position.y >= 0)
		{
            while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return 0;
            }

			directMove.y -= grative * Time.deltaTime;
            directMove.x += offSet * Time.deltaTime;
        	transform.Translate(directMove * Time.deltaTime);
            
			yield return 0;
		}

        // Restores the launch speed so a later Action starts with the same arc; Action sets the x
        // part again.
        directMove.y = 20;

        pratice.gameObject.SetActive(true);
        pratice.Play();

        // Tilts to 5°, then -3°, then back to 0° about local z, 0.8 s in total.
        Sequence mySequence = new Sequence();
        mySequence.Append(HOTween.To(transform, 0.2f, new TweenParms().Prop("localRotation", Quaternion.Euler(new Vector3(0,0,5))).Ease(EaseType.Linear)));
        mySequence.Append(HOTween.To(transform, 0.3f, new TweenParms().Prop("localRotation", Quaternion.Euler(new Vector3(0, 0, -3))).Ease(EaseType.Linear)));
        mySequence.Append(HOTween.To(transform, 0.3f, new TweenParms().Prop("localRotation", Quaternion.Euler(new Vector3(0,0,0))).Ease(EaseType.Linear)));
        mySequence.Play();

        yield return 0;
	}


    public override void Reset()
    {
        transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        pratice.Stop();
        pratice.gameObject.SetActive(false);
        base.Reset();
    }
}
