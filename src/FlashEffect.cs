/*
 * Makes a tk2dSprite pulse while enabled: each enable snaps it to FromColor, then two HOTween
 * tweens chain through OnComplete, 0.2 s toward ToColor and 0.4 s back, repeating until OnDisable
 * kills them.
 */
using UnityEngine;
using Holoville.HOTween;

public class FlashEffect : MonoBehaviour
{
    private tk2dSprite SelfSprite;
    public Color FromColor = new Color(1, 1, 1, 1);
    public Color ToColor = new Color(1, 1, 1, 0.3f);

    void OnEnable()
    {
        if (SelfSprite == null)
        {
            SelfSprite = GetComponent<tk2dSprite>();
        }
        SelfSprite.color = FromColor;
        ChangeAlphaTo0();
    }

    void ChangeAlphaTo0()
    {
        // TimeScaleIndependentUpdate keeps the flash moving even when Time.timeScale is 0.
        HOTween.To(SelfSprite, 0.2f, new TweenParms().
            Prop("color", ToColor).UpdateType(UpdateType.TimeScaleIndependentUpdate).
            OnComplete(ChangeAlphaTo1)
        );
    }

    void ChangeAlphaTo1()
    {
        HOTween.To(SelfSprite, 0.4f, new TweenParms().
            Prop("color", FromColor).UpdateType(UpdateType.TimeScaleIndependentUpdate).
            OnComplete(ChangeAlphaTo0)
        );
    }
    
    void OnDisable()
    {
        // Ends the OnComplete loop so a re-enable starts one fresh chain.
        HOTween.Kill(SelfSprite);
    }
}
