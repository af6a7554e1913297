/*
 * Calls Action on the TollStation two levels up, since this trigger sits under an intermediate
 * child and not directly under the station.
 */
using UnityEngine;

public class TollStationTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            transform.parent.parent.GetComponent<TollStation>().Action();
        }
    }
}
