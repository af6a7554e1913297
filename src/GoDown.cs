/*
 * Any collider entering this trigger tells the shared camera controller to move down.
 */
using UnityEngine;

public class GoDown : MonoBehaviour {
	/// <summary>
	/// 下陷攻击
	/// </summary>

	void OnTriggerEnter (Collider col) {
		TryControlCamera.instance.GoDown();
	}
}
