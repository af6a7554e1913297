// Stand-in for 2D Toolkit's tk2dSpriteCollectionData (a sprite collection; there is no art here).
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
}
