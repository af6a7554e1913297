/*
 * Moves an obstacle along its lane after it spawns and, on contact, either knocks it away when the
 * player is enlarged or makes the player play a three- or four-hit combo. PlayItemAnimation picks
 * the direction and speed from the trigger style and starts the move loop, which runs while the
 * object is active and waits while paused. GetItem sets the player's isHitAction flag, and a
 * static counter shared by all instances decides which delayed call clears it two seconds later.
 */
using UnityEngine;
using System.Collections;

public class BeAttackTrigger :ObstacleBase
{

    public TriggerStyle curTriggerStyle;
    public HitStyle curHitStyle;

    public enum TriggerStyle
    {
        Positive,
        Back,
    }

    public enum HitStyle
    {
        ThreeHit,
        FourHit,
    }

    /// <summary>
    /// Units per second: 10 toward local back for Positive, 6 toward local forward for Back.
    /// </summary>
    float speed;

    // Counts the hits, so only the latest hit's wait clears isHitAction.
    static int hitCount;
    
    Vector3 runDirect; 

    public override void PlayItemAnimation()
    {
        if (curTriggerStyle == TriggerStyle.Positive)
        {
            runDirect = Vector3.back;
            speed = 10;
        }
        else if (curTriggerStyle == TriggerStyle.Back)
        {
            runDirect = Vector3.forward;
            speed = 6;
        }
        StartCoroutine(MovingItem());
    }

    IEnumerator MovingItem()
    {
        while (gameObject.activeInHierarchy)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return 0;
            }
            transform.Translate(runDirect * speed * Time.deltaTime);
            yield return 0;
        }
    }

    public override void GetItem()
    {
        // An enlarged player knocks the object away at about 15° above forward, speed 80 for 2
        // seconds, and no combo starts.
        if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Enlarge)
        {
            attackedDirect = new Vector3(0, 0.259f, 0.966f);
            rotateDirect = new Vector3(0, 0, 0);
            attackedSpeed = 80;
            flytime = 2;
            BeAttackedAnimation();
            return;
        }

        if (curHitStyle == HitStyle.ThreeHit)
        {
            PlayerController.Instance.animatorController.MultiAttack(3);
        }
        else if (curHitStyle == HitStyle.FourHit)
        {
            PlayerController.Instance.animatorController.MultiAttack(4);
        }

        StartCoroutine(DelayChangeValue());
    }

    IEnumerator DelayChangeValue()
    {
        // Example: hits at t = 0 and t = 1 take hit 1 and 2; at t = 2 hitCount is 2, so the first
        // wait leaves the flag set and only the second clears it at t = 3.
        int hit = ++hitCount;
        PlayerController.Instance.isHitAction = true;
        yield return new WaitForSeconds(2f);
        if (hit == hitCount)
            PlayerController.Instance.isHitAction = false;
    }
}
