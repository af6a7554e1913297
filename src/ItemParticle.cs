/*
 * After a short delay, spawns a "TipItem" from the pool it was handed and shows the given type and
 * count on it. About 1.3 s later, it returns this object to TipPoolManager.
 */
using System.Collections;
using PathologicalGames;
using UnityEngine;

public class ItemParticle : MonoBehaviour
{
	private Transform TipTran;

	private SpawnPool TipObjPool;

	private TipType TipType;

	private int ItemNum;

	/// <summary>
	/// The pool has to be stored before the coroutine starts, because DelayEffect reads it.
	/// </summary>
	public void PlayParticle(TipType type, int num, SpawnPool tipsPooll)
	{
		this.TipType = type;
		this.ItemNum = num;
		this.TipObjPool = tipsPooll;
		base.StartCoroutine(this.DelayEffect());
	}

	private IEnumerator DelayEffect()
	{
		yield return new WaitForSeconds(0.1f);
		this.TipTran = this.TipObjPool.Spawn("TipItem");
		this.TipTran.GetComponent<TipItemData>().Show(this.TipType, this.ItemNum, new Vector3(0f, 120f, 0f));
		yield return new WaitForSeconds(1.3f);
		// This recycles this object's own transform, not TipTran.
		TipPoolManager.Instance.Recycle(base.transform);
		yield break;
	}
}
