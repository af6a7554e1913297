/*
 * Starts the parent WoodleStrange's Action when a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class WoodleSrangeTrigger : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			transform.parent.GetComponent<WoodleStrange>().Action();
		}
	}
}
