// Stand-in for 2D Toolkit's tk2dSprite (a plain sprite; nothing is drawn).
public class tk2dSprite : tk2dBaseSprite
{
}
