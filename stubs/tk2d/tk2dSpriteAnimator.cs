// Stand-in for 2D Toolkit's tk2dSpriteAnimator: keeps the animation clock running; no frames are shown.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
    /// <summary>Seconds the animation has run.</summary>
    public float ClipTimeSeconds;

    public virtual void LateUpdate() { UpdateAnimation(Time.deltaTime); }

    public void UpdateAnimation(float deltaTime) { ClipTimeSeconds += deltaTime; }
}
