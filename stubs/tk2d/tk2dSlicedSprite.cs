// Stand-in for 2D Toolkit's tk2dSlicedSprite: holds its dimensions; nothing is drawn.
using UnityEngine;

public class tk2dSlicedSprite : tk2dBaseSprite
{
    /// <summary>Size in pixels.</summary>
    public Vector2 dimensions = new Vector2(50, 50);
}
