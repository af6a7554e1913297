// Stand-in for TextLayer (puts a TextMesh's renderer on a sorting order): holds the order; nothing is drawn.
using UnityEngine;

public class TextLayer : MonoBehaviour
{
    public int orderInLayer;
    /// <summary>The order last applied to the renderer.</summary>
    public int appliedOrder;

    public void ApplySortingOrder() { appliedOrder = orderInLayer; }
}
