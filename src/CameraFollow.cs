/*
 * Follows the target every LateUpdate once GameData reports that the run has started. It eases x,
 * y and z toward the target plus height and distance, and tilts toward angle. Before the run, or
 * after Win, it only copies the current position into posCamera, so following later resumes from
 * where the camera already is. GameData events retune height, angle and upSpeed for flight and
 * road states. ShakeCamera adds a short random x offset through shakeRandomValue.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class CameraFollow : MonoBehaviour
{
	public Transform box1;
	Transform MyTransform;
	public Transform target;
	public float angle = 14;
	public float distance = -10.5f;
	public float height = 5.5f;
	Vector3 posCamera;
	Vector3 shakeRandomValue;
	Vector3 angleCam;
	float upSpeed = 1;
	public static CameraFollow Instance;

	void Start ()
	{
		if (!QualitySetting.IsHighQuality) {
			GetComponent<Camera> ().farClipPlane = 100;	
		} else {
			GetComponent<Camera> ().farClipPlane = 115;
		}
	
		Instance = this;
		isWin = false;
		shakeRandomValue = Vector3.zero;
		posCamera = new Vector3 (0, height, distance);
		angleCam = new Vector3 (14, 0, 0);
	}

	public bool isWin;



	void LateUpdate ()
	{
		if (isWin || !MonoSingletonBase<GameData>.Instance.isStartRun) {		
			posCamera.x = transform.position.x;
			posCamera.y = transform.position.y;
			posCamera.z = transform.position.z;
			return;
		}
		if (MonoSingletonBase<GameData>.Instance.IsPause) {
			return;
		}
	
		if (target != null) {
			//画面永远跟随以碳水化合物为中心移动
			if (target.position.z >= 0) {
				// The shake offset is added after the lerp, so it is stored in posCamera and the
				// next frame eases on from the shaken value.
				posCamera.x = Mathf.Lerp (posCamera.x, target.position.x, 30 * Time.deltaTime) + shakeRandomValue.x;

				//玩家跨栏的时候高度变化
				if (target.localPosition.y < 1.5f) {
					posCamera.y = Mathf.Lerp (posCamera.y, height, upSpeed * Time.deltaTime) + shakeRandomValue.y;
				} else {
					posCamera.y = Mathf.Lerp (posCamera.y, target.position.y + height, upSpeed * Time.deltaTime) + shakeRandomValue.y; 
				}
				// The z lerp rate is GameData.runSpeed, so faster running makes z settle with less
				// lag on target.z + distance, which is 10.5 units behind by default.
				posCamera.z = Mathf.Lerp (posCamera.z, target.position.z + distance, MonoSingletonBase<GameData>.Instance.runSpeed * Time.deltaTime);
				transform.position = posCamera;
				// MyTransform is assigned in OnEnable, which Unity runs before Start.
				angleCam.x = Mathf.Lerp (MyTransform.eulerAngles.x, angle, 1 * Time.deltaTime);
				angleCam.y = 0;
				angleCam.z = transform.eulerAngles.z;
				transform.eulerAngles = angleCam;
			}

		}
	}


	public void Win ()
	{
		isWin = true;
	}


	#region 相机震动
	public void ActiveShake ()
	{
		StartCoroutine (ShakeCamera ());
	}

	IEnumerator ShakeCamera ()
	{
		float curSum = 0;
		// Loops for about 0.25 s of smoothed frame time. The range -0.5 to 0.2 biases the offset
		// toward negative x.
		while (curSum <= 0.25f) {
			curSum += Time.smoothDeltaTime;
			float x = Random.Range (-0.5f, 0.2f);
			shakeRandomValue.x = x;
			yield return 0;
		}
		shakeRandomValue = Vector3.zero;
	}
	#endregion

	#region 事件监听
	void PlayerStateChange (PlayerState playerState)
	{
		// On tunnel roads, flight states leave the camera values unchanged.
		if (MonoSingletonBase<GameData>.Instance.CurPlayerRoadState == PlayerRoadState.TunnelRoad) {
			return;
		}
		switch (playerState) {
		case PlayerState.Fly:
		case PlayerState.PreFly:
			ChangeToLowValue ();
			break;
		case PlayerState.Null:
			ChangeToNormalValue ();
			break;
		}
	}

	void PlayerRoadStateChange (PlayerRoadState playerRoadState)
	{
		switch (playerRoadState) {
		//隧道
		case PlayerRoadState.TunnelRoad:
			// Tweening the height field lets the y lerp in LateUpdate follow the change smoothly
			// over 0.5 s.
			HOTween.To (this, 0.5f, new TweenParms ().Prop ("height", 3));
			break;
		case PlayerRoadState.LowBridge:
			HOTween.To (this, 0.5f, new TweenParms ().Prop ("height", 7));
			break;
		default:
			HOTween.To (this, 0.5f, new TweenParms ().Prop ("height", 5.5f));
			break;
		}
	}

	void ChangeToLowValue ()
	{
		angle = 11;
		distance = - 10.5f;
		height = 5f;
		upSpeed = 30;
	}

	void ChangeToNormalValue ()
	{
		angle = 14;
		distance = - 10.5f;
		height = 5.5f;
		upSpeed = 5;
	}

	/// <summary>
	/// 还原到默认值
	/// </summary>
	public void RecoveryToNormalValue ()
	{
		angle = 14;
		distance = - 10.5f;
		height = 5.5f;
		upSpeed = 5;
	}
	#endregion

	#region 注册事件
	void OnEnable ()
	{
		MyTransform = transform;
		MonoSingletonBase<GameData>.Instance.PlayerStateChangeEvent += PlayerStateChange;
		MonoSingletonBase<GameData>.Instance.PlayerRoadStateChangeEvent += PlayerRoadStateChange;
	}
	#endregion
}
