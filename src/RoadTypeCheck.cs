/*
 * Sets GameData's player road state from tagged triggers: tunnel entry, LevelTunnelCollider back
 * to straight road, or low bridge. Other tags change nothing.
 */
using UnityEngine;

public class RoadTypeCheck : MonoBehaviour
{
	private bool isCreated;

	private void OnTriggerEnter(Collider col)
	{
		if (col.CompareTag("EnterTunnelCollider"))
		{
			MonoSingletonBase<GameData>.Instance.CurPlayerRoadState = PlayerRoadState.TunnelRoad;
		}
		else if (col.CompareTag("LevelTunnelCollider"))
		{
			MonoSingletonBase<GameData>.Instance.CurPlayerRoadState = PlayerRoadState.StraightRoad;
		}
		else if (col.CompareTag("EnterLowBridge"))
		{
			MonoSingletonBase<GameData>.Instance.CurPlayerRoadState = PlayerRoadState.LowBridge;
		}
	}
}
