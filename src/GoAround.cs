/*
 * Any collider entering this trigger asks the camera controller to circle, mode 1.
 */
using UnityEngine;

public class GoAround : MonoBehaviour {
	/// <summary>
	/// 围着怪物
	/// </summary>
	void OnTriggerEnter (Collider col) {
		TryControlCamera.instance.GoAround(1);
	}
}
