/*
 * Flies a collect effect to the fixed point (47,375,0), then returns its transform to
 * CollectEffectManager for reuse. EffectDirect eases straight there, and BezierEffect follows a
 * curve whose start height depends on the player's road and state.
 */
using UnityEngine;
using System.Collections;

public class CollectEffect : MonoBehaviour {
	
	private Vector3 startPos;
	public Bezier myBezier;
	
	private Vector3 endPos = new Vector3(47,375,0);
	
	private Vector3 velocity = Vector3.zero;
	
	private float moveTime = 0.8f;
	private float controlX;
	private float controlY;
	
	public void AnimEffectBezier(){
	}
	public void AnimEffectDirect(){
		
		StartCoroutine(EffectDirect());
	}
	
	IEnumerator EffectDirect()
	{
		bool isLoop = true;
		moveTime = 1;
		transform.position = Vector3.zero;
		while (isLoop) 
		{
			// velocity is passed by ref, so SmoothDamp keeps its speed from frame to frame.
			// moveTime drops by 0.03 each frame (1 to 0.7 after ten frames), which speeds up the
			// approach.
			transform.position = Vector3.SmoothDamp(transform.position, endPos, ref velocity, moveTime);
			moveTime -= 0.03f;
			if(Vector3.Distance(transform.position,endPos) < 30)
			{
				isLoop = false;
			}
			yield return 0;
		}
		
		yield return 0;
		
		CollectEffectManager.Instance.Recycle(transform);
		StopCoroutine("Effect");
	}
	
	IEnumerator BezierEffect()
	{
		if(MonoSingletonBase<GameData>.Instance.CurPlayerRoadState == PlayerRoadState.TunnelRoad)
		{
			startPos = new Vector3(0,100,0);
		}
		else
		{
			switch(MonoSingletonBase<GameData>.Instance.CurPlayerState)
			{
				case PlayerState.Jump:
				case PlayerState.Enlarge:
					startPos = new Vector3(0,0,0);
					break;
				case PlayerState.Roll:
					startPos = new Vector3(0,-150,0);
					break;
				default:
					startPos = new Vector3(0,-100,0);
					break;
			}
		}
		
		// This is the int overload, so controlX is a whole number from -80 to 79. Both control
		// points are equal and bend the path sideways.
		controlX = Random.Range(-80,80);
		controlY = -20;
		myBezier = new Bezier(startPos,new Vector3(controlX,controlY,0),new Vector3(controlX,controlY,0),endPos);
		
		for(int i = 1;i <= 50;i++)
		{
			// The step reaches t of 1.0 at i = 50, so the flight takes 50 frames.
			Vector3 vec = myBezier.GetPointAtTime(i * 0.02f);
			transform.position = vec;
			yield return 0;
		}
		
		CollectEffectManager.Instance.Recycle(transform);
		StopCoroutine("BezierEffect");
	}
}
