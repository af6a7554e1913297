// Stand-in for 2D Toolkit's tk2dUIScrollableArea: holds its content, length and scroll value; nothing scrolls.
using UnityEngine;

public class tk2dUIScrollableArea : MonoBehaviour
{
    public GameObject contentContainer;
    /// <summary>Length of the content along the scroll axis.</summary>
    public float ContentLength;
    /// <summary>Scroll position, 0 (start) to 1 (end).</summary>
    public float Value;
}
