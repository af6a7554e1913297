/*
 * Rolling boulder obstacle: on spawn it plays a rolling sound, then moves 25 units per second
 * toward local back while spinning a child at 1000 degrees per second about x, waiting while the
 * game is paused. Reset recentres the collider child and then runs the base reset.
 */
using UnityEngine;
using System.Collections;

public class RollingStone : ObstacleBase
{

    public Transform rotateChild;
    public Transform colliderChild;

    public override void PlayItemAnimation()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.RockRoll);
        StartCoroutine(Move());
    }

    IEnumerator Move()
    {
        while (gameObject.activeInHierarchy)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return 0;
            }
            transform.Translate(25f * Time.deltaTime * Vector3.back);
            // At 60 fps this turns the child about 16.7 degrees each frame.
            rotateChild.Rotate(-1000f * Time.deltaTime * Vector3.right);
            yield return 0;
        }
    }

    public override void Reset()
    {
        StopCoroutine(Move());
        colliderChild.localPosition = Vector3.zero;
        colliderChild.localRotation = Quaternion.identity;

        base.Reset();
    }

}
