/*
 * Any collider entering this trigger tells the shared camera controller to move up.
 */
using UnityEngine;

public class GoUp : MonoBehaviour {
	/// <summary>
	/// 让窃时怪上浮
	/// </summary>

	void OnTriggerEnter (Collider col) {
		TryControlCamera.instance.GoUp();
	}
}
