/*
 * Any collider entering this trigger tells the shared camera controller to go straight.
 */
using UnityEngine;

public class GoStraight : MonoBehaviour {
	/// <summary>
	/// 桥精怪物
	/// </summary>

	void OnTriggerEnter (Collider col) {
		TryControlCamera.instance.GoStraight();
	}
}
