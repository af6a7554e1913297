/*
 * Flies a charge particle, tinted with the given material, from a start point that depends on the
 * player's road and movement state to the fixed endPos. PlayParticle places and plays it, then
 * tweens it there over 0.8 s. On arrival it triggers PlayerInfo's collect effect on high quality
 * only. Two seconds after starting, Recycle removes it from TipPoolManager's list and returns it
 * to the pool.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class TipsChongNeng : MonoBehaviour
{
	/// <summary>
	/// 冲能粒子
	/// </summary>
	public ParticleSystem chengNeng2;

	PathologicalGames.SpawnPool TipObjPool;
	
	/// <summary>
	/// 飞行起始位置1
	/// </summary>
	private Vector3 startPos = new Vector3(-84, 0, 0);
	/// <summary>
	/// 飞行结束位置
	/// </summary>
	private Vector3 endPos = new Vector3(-145, 332, 0);

	/// <summary>
	/// 播放冲能粒子效果
	/// </summary>
	public void PlayParticle(Material material)
	{
		// 设置粒子材质
		chengNeng2.GetComponent<Renderer>().material = material;

		// A tunnel road overrides the player state. Otherwise a jump starts at the origin, a roll
		// lowest at -150, and any other state at -100.
		if (GameData.Instance.CurPlayerRoadState == PlayerRoadState.TunnelRoad) {
			startPos = new Vector3(0, 100, 0);
		}
		else {
			switch (GameData.Instance.CurPlayerState) {
			case PlayerState.Jump:
				startPos = Vector3.zero;
				break;
			case PlayerState.Roll:
				startPos = new Vector3(0, -150, 0);
				break;
			default:
				startPos = new Vector3(0, -100, 0);
				break;
			}
			
		}
		
		transform.localPosition = startPos;

		//播放飞行粒子1
		chengNeng2.Play();
		
		//飞行到结束坐标
		HOTween.To(transform, 0.8f, new TweenParms().Prop("localPosition", endPos).OnComplete(PlaychengNeng3));
		
		//飞行完毕，回收
		StartCoroutine(Recycle());
	}
	
	//播放冲能粒子3
	private void PlaychengNeng3()
	{
		if(QualitySetting.IsHighQuality)
		{
			PlayerInfo.Instance.PlayCollectEffect();
		}
	}
	
	IEnumerator Recycle()
	{
		// The 2 s wait leaves 1.2 s after the 0.8 s flight before the transform is pooled.
		yield return new WaitForSeconds(2);
		TipPoolManager.Instance.RemoveChongNengInList(transform);
		TipPoolManager.Instance.Recycle(transform);
	}
}
