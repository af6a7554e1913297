/*
 * Moves this object along with a target transform at a fixed offset for up to two seconds, then
 * returns it to the prompt manager's recycling; FollowTarget starts the loop, which waits out
 * pauses.
 */
using System.Collections;
using UnityEngine;

public class ArrowEffect : MonoBehaviour
{
	Vector3 offsetPos;
	Transform followTarget;
	float recycleTime = 6.0f;

	Transform playerTran;

	public void FollowTarget(Transform target, Vector3 offset)
	{
		offsetPos = offset;
		followTarget = target;
		recycleTime = 2f;
		playerTran = PlayerController.Instance.transform;
		StartCoroutine(Following());
	}

	IEnumerator Following()
	{
		while (followTarget.gameObject.activeInHierarchy && recycleTime > 0)
		{
			while (GameData.Instance.IsPause)
			{
				yield return 0;
			}
			// Stops early and recycles once the target has been reparented directly under the
			// player.
			if (followTarget.parent == playerTran)
			{
				MissionPromptCheckManager.Instace.Recycle(transform);
				yield break;
			}
			// The target's world position is written as a local position.
			transform.localPosition = followTarget.position + offsetPos;			
			recycleTime -= Time.deltaTime;
			yield return 0;
		}
		MissionPromptCheckManager.Instace.Recycle(transform);
	}

}
