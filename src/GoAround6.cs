/*
 * Any collider entering this trigger asks the camera controller to circle, mode 6.
 */
using UnityEngine;

public class GoAround6 : MonoBehaviour {
	/// 围着影狼怪物
	void OnTriggerEnter (Collider col) {
		TryControlCamera.instance.GoAround(6);
	}
}
