/*
 * Any collider entering this trigger asks the camera controller to circle, mode 4.
 */
using UnityEngine;

public class GoAround4 : MonoBehaviour {
	/// 围着野兔怪物
	void OnTriggerEnter (Collider col) {
		TryControlCamera.instance.GoAround(4);
	}
}
