/*
 * Handles the player hitting a bridge obstacle; the Centre style moves itself when knocked away,
 * the other style moves its parent. GetItem first sets the road state to straight, then checks in
 * order: enlarged player, hide-item effect, invincibility, zero damage, shield, inactive, and only
 * when all pass does it damage the player. The knock-back translates the chosen transform until
 * flytime runs out and then hides this object; Reset re-enables and recentres the children.
 */
using UnityEngine;
using System.Collections;

public class MBridge : ObstacleBase {

    public enum BridgeStyle
    {
        Centre,
        Sizes,
    }

    public BridgeStyle curStyle;

    /// <summary>
    /// Set in GetItem before any branch, so MovingItem moves whichever transform the style chose.
    /// </summary>
    Transform trans;

    public override void GetItem()
    {

        // Runs before every early return, so even a harmless contact puts the player back in the
        // straight road state.
        MonoSingletonBase<GameData>.Instance.CurPlayerRoadState = PlayerRoadState.StraightRoad;

        if (curStyle == BridgeStyle.Centre)
        {
            trans = transform;
        }
        else
        {
            trans = transform.parent;
        }

        // An enlarged player knocks the bridge away before the invincibility and shield checks are
        // reached, and the shield branch runs before the isActive check.
        if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Enlarge)
        {
            AudioManger.Instance.PlaySound(AudioManger.SoundName.BigHit);
            BeAttackedAnimation();
            return;
        }

        if (PlayerController.Instance.isReduceHideItem)
        {
            gameObject.SetActive(false);
            return;
        }

        if (MonoSingletonBase<GameData>.Instance.isInvincible)
        {
            return;
        }

        if (reducePlayerHP <= 0)
        {
            return;
        }

        if (PlayerController.Instance.CheckProtectShield())
        {
            gameObject.SetActive(false);
            PlayerController.Instance.ProtectShieldCollisionEffect();
            PlayObstacleSound();
            return;
        }

        if (!isActive)
        {
            return;
        }

        IsHertPlayer = true;

        MonoSingletonBase<GameData>.Instance.ReducePlayerHP(reducePlayerHP, this);

        PlayObstacleSound();

        // StartRemoveObstacle is only called while the player survives the damage.
        if (MonoSingletonBase<GameData>.Instance.PlayerHP > 0)
        {
            PlayerController.Instance.StartRemoveObstacle();
        }
    }

    public override void BeAttackedAnimation()
    {
        if (gameObject.activeInHierarchy)
            StartCoroutine(MovingItem());
    }

    IEnumerator MovingItem()
    {
        while (flytime > 0)
        {
            if (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return 0;
            }

            // Each frame takes deltaTime off flytime, so the transform travels about attackedSpeed
            // × flytime units along attackedDirect before this object hides.
            flytime -= Time.deltaTime;
            trans.Translate(attackedDirect * attackedSpeed * Time.deltaTime);

            yield return 0;
        }

        gameObject.SetActive(false);
    }


    public override void Reset()
    {
        base.Reset();

        // childCount is read once, then every direct child is re-enabled and moved back to its
        // parent's origin.
        for (int i = 0, length = transform.childCount; i < length; i++)
        {
            transform.GetChild(i).gameObject.SetActive(true);
            transform.GetChild(i).localPosition = Vector3.zero;
        }
    }
}
