/*
 * Calls GetItem on the ObstacleBase of any collider tagged Item that enters this trigger.
 */
using UnityEngine;

public class ReduceHideItem : MonoBehaviour
{
	private void OnTriggerEnter(Collider col)
	{
		if (col.CompareTag("Item"))
		{
			ObstacleBase obstacle = col.GetComponent<ObstacleBase>();
			if (obstacle != null)
			{
				obstacle.GetItem();
			}
		}
	}
}
