using UnityEngine;

/// <summary>
/// A dinosaur by the road; its InteractDinosaurTrigger children start its clips. Jumping in at the
/// screen also brings the monster onto the screen (HitScreenEffect).
/// </summary>
public class Dinosaur : MonoBehaviour
{
    public Animation animControl;

    public void PlayAction(string actionName)
    {
        animControl.Play(actionName);
        if (actionName == "ScreenJumpIn" && HitScreenEffect.Instance != null)
        {
            HitScreenEffect.Instance.ShowHitEffect(transform.position);
        }
    }
}
