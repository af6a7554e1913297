// Stand-in for 2D Toolkit's tk2dClippedSprite: holds its clip rectangle; nothing is drawn.
using UnityEngine;

public class tk2dClippedSprite : tk2dBaseSprite
{
    /// <summary>The visible part, in 0..1 of the sprite.</summary>
    public Rect ClipRect = new Rect(0, 0, 1, 1);
}
