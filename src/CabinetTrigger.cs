/*
 * Calls Action on the parent Cabinet when a collider tagged Player enters this child trigger.
 */
using UnityEngine;

public class CabinetTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            transform.parent.GetComponent<Cabinet>().Action();
        }
    }
}
