// Stand-in for 2D Toolkit's tk2dUIMask: holds its size; nothing is masked.
using UnityEngine;

public class tk2dUIMask : MonoBehaviour
{
    public Vector2 size = new Vector2(1, 1);

    /// <summary>Rebuilds the mask mesh in 2D Toolkit; nothing to build here.</summary>
    public void Build() { }
}
