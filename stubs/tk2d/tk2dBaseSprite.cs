// Stand-in for 2D Toolkit's tk2dBaseSprite: holds the sprite name, color, scale and sorting order set; nothing is drawn.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
    /// <summary>The name last given to SetSprite (there is no sprite collection to look it up in).</summary>
    public string spriteName;
    public Color color = Color.white;
    public Vector3 scale = Vector3.one;
    public int SortingOrder;

    public bool SetSprite(string newSpriteName) { spriteName = newSpriteName; return true; }
}
