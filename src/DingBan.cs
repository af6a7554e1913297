/*
 * Swings the object to -90° about x when triggered, taking less time as the run speed rises; Reset
 * puts it back to zero rotation.
 */
using UnityEngine;
using Holoville.HOTween;

public class DingBan : ObstacleBase
{

    public void Action()
    {
        // The duration works out to origRunSpeed divided by runSpeed, so at twice the original
        // speed the swing lasts 0.5 s.
        HOTween.To(transform, 1 / (MonoSingletonBase<GameData>.Instance.runSpeed / MonoSingletonBase<GameData>.Instance.origRunSpeed), new TweenParms().Prop("localRotation", Quaternion.Euler(new Vector3(-90, 0, 0))).Ease(EaseType.EaseInExpo));
    }


    public override void Reset()
    {
        base.Reset();
        transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
    }
}
