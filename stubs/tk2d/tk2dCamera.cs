// Stand-in for 2D Toolkit's tk2dCamera: holds its resolution override; nothing is rendered.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
    readonly tk2dCameraResolutionOverride resolutionOverride = new tk2dCameraResolutionOverride();

    /// <summary>The override in use (one per camera here).</summary>
    public tk2dCameraResolutionOverride CurrentResolutionOverride { get { return resolutionOverride; } }
}
