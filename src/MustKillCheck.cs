/*
 * While the player's must-kill skill runs, hands each entering object tagged Item to its ItemBase
 * with the player's current must-kill value, so the item applies its own effect.
 */
using UnityEngine;

public class MustKillCheck : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        if (!PlayerController.Instance.IsMustKillong)
            return;

        if (col.gameObject.CompareTag("Item"))
        {
            ItemBase ib = col.gameObject.GetComponent<ItemBase>();
            ib.MustKillEffect(PlayerController.Instance.curMustkill);
        }
    }
}
