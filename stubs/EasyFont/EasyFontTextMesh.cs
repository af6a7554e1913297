// Stand-in for the EasyFont asset's EasyFontTextMesh: holds its text, size, colors and order; nothing is drawn.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
    public string text = "";
    public float Size = 16f;
    /// <summary>The text's gradient, top and bottom.</summary>
    public Color FontColorTop = Color.white;
    public Color FontColorBottom = Color.white;
    public Color OutlineColor = Color.black;
    /// <summary>Sorting order of the text's renderer.</summary>
    public int OrderInLayer;
}
