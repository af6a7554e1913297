using System.Collections;
using UnityEngine;

/// <summary>
/// A prop of the item groups (coins, score and energy items, magnet, must-kill, gifts, event
/// markers). Picking it up hides it; the magnet pulls it to the player first.
/// </summary>
public class PropsBase : ItemBase
{
    // Seconds the magnet takes to bring a prop to the player.
    public const float AbsorbTime = 0.3f;

    Vector3 startPos;

    public override void GetItem()
    {
        HideObj();
    }

    public override void PlayItemAnimation()
    {
    }

    /// <summary>
    /// Keeps the place that Reset puts it back to.
    /// </summary>
    public override void Init()
    {
        startPos = transform.localPosition;
        isUseAbsorbing = false;
        isShown = false;
    }

    public override void Reset()
    {
        StopAllCoroutines();
        transform.localPosition = startPos;
        isUseAbsorbing = false;
        isShown = false;
        gameObject.SetActive(true);
    }

    public void HideObj()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The magnet's pull: flies to the target over AbsorbTime, then is picked up. Gifts, stones and
    /// event markers (ItemType from NewGuangZhiKuiZengGift on) stay where they are.
    /// </summary>
    public override void UseAbsorbAnim(Transform target)
    {
        if (itemType >= ItemType.NewGuangZhiKuiZengGift || !gameObject.activeInHierarchy)
        {
            return;
        }
        StartCoroutine(Absorb(target));
    }

    IEnumerator Absorb(Transform target)
    {
        Vector3 from = transform.position;
        float time = 0;
        while (time < AbsorbTime)
        {
            if (!MonoSingletonBase<GameData>.Instance.IsPause)
            {
                time += Time.deltaTime;
                transform.position = Vector3.Lerp(from, target.position + Vector3.up, time / AbsorbTime);
            }
            yield return 0;
        }
        GetItem();
    }
}
