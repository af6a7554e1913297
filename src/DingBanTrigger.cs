/*
 * Starts the parent DingBan's swing when a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class DingBanTrigger : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			transform.parent.GetComponent<DingBan>().Action();
		}
	}
}
