/*
 * Starts the parent Aileiwang's Action when a collider tagged Player enters this child trigger.
 */
using UnityEngine;

public class AileiwangTrigger : MonoBehaviour 
{
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			transform.parent.GetComponent<Aileiwang>().Action();
		}
	}
}
