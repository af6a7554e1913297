using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Camera moves around the monsters: the camera's animated child (cameraAnim) swings to a pose,
/// holds it, then comes back. Monsters' trigger boxes call these.
/// </summary>
public class TryControlCamera : MonoBehaviour
{
    public static TryControlCamera instance;
    public Transform cameraAnim;
    private const float HoldTime = 1.5f;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Odd indexes swing to the left of the monster, even ones to the right; higher ones go wider.
    /// </summary>
    public void GoAround(int index)
    {
        float side = index % 2 == 1 ? -1f : 1f;
        float width = 2f + index * 0.5f;
        Move(new Vector3(side * width, 1f, 3f), new Vector3(0, -side * 25f, 0));
    }

    public void GoDown()
    {
        Move(new Vector3(0, -2f, 2f), new Vector3(350f, 0, 0));
    }

    public void GoStraight()
    {
        Move(new Vector3(0, 0, 4f), Vector3.zero);
    }

    public void GoUp()
    {
        Move(new Vector3(0, 2f, 0), new Vector3(20f, 0, 0));
    }

    void Move(Vector3 position, Vector3 rotation)
    {
        HOTween.Kill(cameraAnim);
        HOTween.To(cameraAnim, 0.5f, new TweenParms().Prop("localPosition", position).Prop("localRotation", rotation));
        HOTween.To(cameraAnim, 0.5f, new TweenParms().Prop("localPosition", Vector3.zero).Prop("localRotation", Vector3.zero).Delay(0.5f + HoldTime));
    }
}
