/*
 * Runs the camera's opening sequence and its later moves. LateUpdate turns followCamera toward
 * box2 until ControlFollow switches its aim to the player, and it stops all rotation tracking once
 * the run begins. MoveForward moves this object after the player, but only once posFollow is set.
 * Win and Skill tween the transform that carries cameraAnim.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class CameraController : MonoBehaviour
{
	public static CameraController Instance;
	public Transform player;
	public Animation cameraAnim;
	public Transform box2;
	public Transform followCamera;
	public bool isWin;
	private bool isCameraLookAtPlayer;
	public float posFollowSpeed;
	public bool posFollow;
	private Vector3 pos = Vector3.zero;
	bool rotaFollow = true;
	float rotationFollowSpeed = 10f;
	void Awake ()
	{
		Instance = this;
	}

	void LateUpdate ()
	{
		
		// Once ControlFollow clears rotaFollow, followCamera keeps its last rotation and tracks
		// nothing further.
		if (!rotaFollow) {
			return;
		}
		if (!isCameraLookAtPlayer) {
			Quaternion lookRotation = Quaternion.LookRotation (box2.position - followCamera.position);
			followCamera.rotation = Quaternion.Slerp (followCamera.rotation, lookRotation, rotationFollowSpeed * Time.deltaTime);
		} else {
			Quaternion lookRotation = Quaternion.LookRotation (player.position - followCamera.position);
			followCamera.rotation = Quaternion.Slerp (followCamera.rotation, lookRotation, rotationFollowSpeed * Time.deltaTime);
		}
	}


	/// <summary>
	/// Nothing in this class calls it. A caller must invoke it every frame, and it does nothing
	/// until ControlFollow sets posFollow.
	/// </summary>
	public void MoveForward ()
	{
		if (!posFollow) {
			return;
		}
		pos.x = player.localPosition.x;
		// Below 1.5 the height is clamped to 0, so small hops do not move the camera. Only x
		// follows exactly, and z is eased.
		if (player.localPosition.y < 1.5f) {
			pos.y = 0;
		} else {
			pos.y = player.localPosition.y;
		}
		
		pos.z = Mathf.Lerp (transform.position.z, player.localPosition.z, posFollowSpeed * Time.deltaTime);
		transform.position = pos;
	}

	public void StartRun ()
	{
		cameraAnim.Play ("KaiChang");
		StartCoroutine (ControlFollow ());
	}

	IEnumerator ControlFollow ()
	{
		// The waits add up to 3.8 s. The aim moves to the player at 1.3 s, position following
		// starts at 2.8 s, and the game is unpaused at 3.8 s.
		yield return new WaitForSeconds (1.3f);
		isCameraLookAtPlayer = true;
		HOTween.Shake (followCamera, 1.0f, new TweenParms ().Prop ("localPosition", new Vector3 (0, 0, 2)), 0.1f, 0.12f);
		yield return new WaitForSeconds (1.5f);
		posFollow = true;
		yield return new WaitForSeconds (1);
		MonoSingletonBase<GameData>.Instance.isStartRun = true;
		MonoSingletonBase<GameData>.Instance.IsPause = false;
		rotaFollow = false;
		// Tweening posFollowSpeed up to 30 over 5 s shrinks the z lag in MoveForward gradually
		// after the run starts.
		HOTween.To (this, 5, new TweenParms ().Prop ("posFollowSpeed", 30));
	}

	/// <summary>
	/// 胜利
	/// </summary>
	public void Win ()
	{
		isWin = true;
		StartCoroutine (WaitToWin ());
	}

	IEnumerator WaitToWin ()
	{
		yield return new WaitForSeconds (1);
		Sequence mySe = new Sequence ();
		mySe.Append (HOTween.To (cameraAnim.transform, 2, new TweenParms ().Prop ("localRotation", new Vector3 (350, 0, 0))
			.Prop ("localPosition", new Vector3 (0, -2, 5))));
		mySe.Append (HOTween.To (cameraAnim.transform, 1, new TweenParms ().Prop ("localPosition", new Vector3 (0, -2, 3))));
		mySe.Play ();
	}

	//使用技能
	public void Skill ()
	{
		Vector3 playerPos = PlayerController.Instance.transform.localPosition;
		Vector3 endAnglePos = new Vector3 (0, -2, 5);
		if (playerPos.y > 1f) {
			endAnglePos = new Vector3 (0, -1, 5);
		}
		// A tunnel road overrides the height check, so the end offset there is (0,0,5) whatever
		// the player's height. The return tween is delayed 0.7 s so that it starts as the first
		// tween ends.
		if (MonoSingletonBase<GameData>.Instance.CurPlayerRoadState == PlayerRoadState.TunnelRoad) {
			endAnglePos = new Vector3 (0, 0, 5);
		}
		HOTween.To (cameraAnim.transform,
			0.7f,
			new TweenParms ().Prop ("localRotation", new Vector3 (355, 0, 0))
			.Prop ("localPosition", endAnglePos)
			);
		HOTween.To (cameraAnim.transform,
			0.5f,
			new TweenParms ().Prop ("localRotation", Vector3.zero)
			.Prop ("localPosition", Vector3.zero)
			.Delay (0.7f)
			);
		HOTween.Shake (followCamera, 0.5f, new TweenParms ().Prop ("localPosition", new Vector3 (1, 0, 3) + followCamera.localPosition).Delay (0.7f), 0.1f, 0.12f);
	}




}
