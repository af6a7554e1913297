/*
 * Any collider entering this trigger asks the camera controller to circle, mode 5.
 */
using UnityEngine;

public class GoAround5 : MonoBehaviour {
	/// 围着草原熊怪物
	void OnTriggerEnter (Collider col) {
		TryControlCamera.instance.GoAround(5);
	}
}
