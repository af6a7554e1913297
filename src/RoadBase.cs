/*
 * Contract for road segments: Init is called after spawning from the pool, Reset before
 * despawning.
 */
using UnityEngine;

public abstract class RoadBase : MonoBehaviour
{
	[HideInInspector]
	public RoadType roadType;

	[HideInInspector]
	public SceneType sceneType;

	public abstract void Init(RoadType roadType, bool isOpen);

	public abstract void Reset();
}
