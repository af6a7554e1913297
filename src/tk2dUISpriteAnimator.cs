using UnityEngine;

/// <summary>
/// Uses the unscaled UI clock, so menu animations keep playing while gameplay is paused.
/// </summary>
[AddComponentMenu("2D Toolkit/UI/Core/tk2dUISpriteAnimator")]
public class tk2dUISpriteAnimator : tk2dSpriteAnimator {
    /// <summary>
    /// Override the LateUpdate method for UI purposes, which uses a different deltatime
    /// </summary>
    public override void LateUpdate ()
	{
	    UpdateAnimation(tk2dUITime.deltaTime);
	}
}
