// Stand-in for TextLayerWithEnter (a TextLayer that also wraps a TextMesh's lines): nothing is drawn or wrapped.
using UnityEngine;

public class TextLayerWithEnter : MonoBehaviour
{
    /// <summary>When set, ApplyWordEffect acts at once rather than at the next frame.</summary>
    public bool ApplyNow;
    /// <summary>How many times the word effect was applied.</summary>
    public int applyCount;

    public void ApplyWordEffect() { applyCount++; }
}
