// Stand-in for 2D Toolkit's tk2dTextMesh: holds its text and sorting order; nothing is drawn.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    public int SortingOrder;

    /// <summary>Builds the mesh in 2D Toolkit; nothing to build here.</summary>
    public void Commit() { }
}
