/*
 * Any collider entering this trigger asks the camera controller to circle, mode 2.
 */
using UnityEngine;

public class GoAround2 : MonoBehaviour {
	/// <summary>
	/// 围着桥精怪物
	/// </summary>

	void OnTriggerEnter (Collider col) {
		TryControlCamera.instance.GoAround(2);
	}
}
