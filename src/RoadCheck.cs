/*
 * On touching a LeaveRoadCollider, asks the manager to remove that collider's parent segment.
 */
using UnityEngine;

public class RoadCheck : MonoBehaviour
{
	private void OnTriggerEnter(Collider col)
	{
		if (col.CompareTag("LeaveRoadCollider"))
		{
			MonoSingletonBase<CreateRoadManage>.Instance.CheckAndRemoveRoad(col.transform.parent);
		}
	}
}
