// Stand-in for 2D Toolkit's tk2dUICamera: holds which layers UI clicks reach (clicks are SendMessage here).
using UnityEngine;

public class tk2dUICamera : MonoBehaviour
{
    /// <summary>Layer bits that UI raycasts hit; -1 is every layer.</summary>
    public int raycastLayerMask = -1;

    public void AssignRaycastLayerMask(int mask) { raycastLayerMask = mask; }
}
