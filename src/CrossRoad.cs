/*
 * Crossing segment: each Init clears its list and spawns one CrossBuilding group as a child at its
 * origin, and Reset returns every listed building to RoadPool.
 */
using UnityEngine;
using PathologicalGames;
using System.Collections.Generic;
using System;

public class CrossRoad : RoadBase
{
	private SpawnPool sceneObjPool;

	private string buildingName;

	private Transform buildingTran;

	private int eachRoadBuildingNum = 1;

	private List<Transform> buildList = new List<Transform>();

	public override void Init(RoadType roadType, bool isOpen)
	{
		this.roadType = roadType;
		if (sceneObjPool == null)
		{
			sceneObjPool = PoolManager.Pools["RoadPool"];
		}

		buildList.Clear();

		CreateRandomBuilding();
	}

	public override void Reset()
	{
		for (int i = 0; i < buildList.Count; i++)
		{
			sceneObjPool.Despawn(buildList[i]);
		}

		buildList.Clear();
	}

	public void CreateRandomBuilding()
	{
		// Integer Range with equal bounds returns that bound, so index is 1 and the name is
		// CrossBuilding_1.
		int index = UnityEngine.Random.Range(1, 1);
		for (int i = 0; i < eachRoadBuildingNum; i++)
		{
			buildingName = "CrossBuilding_" + index;
			buildingTran = sceneObjPool.Spawn(buildingName, transform);
			buildingTran.localPosition = Vector3.zero;
			buildList.Add(buildingTran);
		}
	}
}
