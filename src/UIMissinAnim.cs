using UnityEngine;
using Holoville.HOTween;
using PathologicalGames;

/// <summary>
/// The mission icon (from the item pool) that flies from where the goal counted to the goal panel's
/// icon, then goes back to the pool.
/// </summary>
public class UIMissinAnim : MonoBehaviour
{
    public void Anim(Vector3 pos, string iconName)
    {
        GetComponent<tk2dSprite>().SetSprite(iconName);
        transform.localPosition = pos;
        transform.localScale = Vector3.one;
        HOTween.To(transform, 0.5f, new TweenParms()
            .Prop("localPosition", MissionState.Instance.MissonIcon.transform.localPosition)
            .Prop("localScale", new Vector3(0.5f, 0.5f, 0.5f))
            .OnComplete(Despawn));
    }

    void Despawn()
    {
        PoolManager.Pools["ItemPool"].Despawn(transform);
    }
}
