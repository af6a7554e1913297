/*
 * Opens toll barriers when the player reaches them: the Center style swings the left and right
 * bars, the Right style swings the centre bar. Reset re-enables and recentres the direct children
 * and tilts the bars back to 25° about x, the closed pose that Action tweens away from.
 */
using UnityEngine;
using Holoville.HOTween;

public class TollStation : ObstacleBase
{

    public TollStationStyle curStyle;

    public Transform CenterBar;
    public Transform LeftBar;
    public Transform RightBar;

    public enum TollStationStyle
    {
        Center,
        Right,
    }
    

    public void Action()
    {
        if (curStyle == TollStationStyle.Center)
        {
            // A 0.1 s EaseInExpo tween makes the bars snap open, from the 25° tilt to flat.
            HOTween.To(LeftBar, 0.1f, new TweenParms().Prop("localRotation", Quaternion.Euler(new Vector3(0, 180, 0))).Ease(EaseType.EaseInExpo));
            HOTween.To(RightBar, 0.1f, new TweenParms().Prop("localRotation", Quaternion.Euler(new Vector3(0, 0, 0))).Ease(EaseType.EaseInExpo));
        }
        else if (curStyle == TollStationStyle.Right)
        {
            // Keeps the 90° yaw and flattens the 25° tilt that Reset sets.
            HOTween.To(CenterBar, 0.1f, new TweenParms().Prop("localRotation", Quaternion.Euler(new Vector3(0, 90, 0))).Ease(EaseType.EaseInExpo));
        }
    }

    public override void Reset()
    {
        for (int i = 0, length = transform.childCount; i < length; i++)
        {
            transform.GetChild(i).gameObject.SetActive(true);
            transform.GetChild(i).localPosition = Vector3.zero;
        }

        if (curStyle == TollStationStyle.Center)
        {
            // Uses the same yaw as Action's targets, so Action only has to remove the 25° x tilt.
            RightBar.localRotation = Quaternion.Euler(new Vector3(25, 0, 0));
            LeftBar.localRotation = Quaternion.Euler(new Vector3(25, 180, 0));
        }
        else if (curStyle == TollStationStyle.Right)
        {
            CenterBar.localRotation = Quaternion.Euler(new Vector3(25, 90, 0));
        }

        base.Reset();
    }
}
