/*
 * Any collider entering this trigger asks the camera controller to circle, mode 3.
 */
using UnityEngine;

public class GoAround3 : MonoBehaviour {
	/// 围着桥精怪物
	void OnTriggerEnter (Collider col) {
		TryControlCamera.instance.GoAround(3);
	}
}
