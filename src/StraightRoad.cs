/*
 * Straight segment that fills itself with one building group when initialised. Init records the
 * road type and open flag, derives the scene, clears its lists and picks a group name. Opening
 * roads use index 99 of their scene; other roads pick a random index by road type. The chosen
 * group is spawned under the segment at its origin, passed to CreateItemGroupManage.ReadyItems,
 * and listed so Reset can despawn it. Every name getter writes its index to
 * CreateRoadManage.preIndex, which all segments share, so each pick depends on the previous
 * segment.
 */
using UnityEngine;
using PathologicalGames;
using System.Collections.Generic;
using System;

public class StraightRoad : RoadBase
{
	private SpawnPool sceneObjPool;

	private string buildingName;

	private Transform buildingTran;

	private bool isOpen;

	private int eachRoadBuildingNum = 1;

	private List<Transform> buildList = new List<Transform>();
	private List<Transform> roadLampList = new List<Transform>();

	public override void Init(RoadType roadType, bool isOpen)
	{
		this.roadType = roadType;
		this.isOpen = isOpen;
		sceneType = JudgeSceneType(this.roadType);
		if (sceneObjPool == null)
		{
			sceneObjPool = PoolManager.Pools["RoadPool"];
		}

		buildList.Clear();
		roadLampList.Clear();
		CreateRandomBuilding();
	}

	/// <summary>
	/// Returns the building groups and any lamps to the pool, and empties both lists for the next
	/// Init.
	/// </summary>
	public override void Reset()
	{
		for (int i = 0; i < buildList.Count; i++)
		{
			sceneObjPool.Despawn(buildList[i]);
		}

		buildList.Clear();

		for (int i = 0; i < roadLampList.Count; i++)
		{
			sceneObjPool.Despawn(roadLampList[i]);
		}

		roadLampList.Clear();
	}

	public void CreateRandomBuilding()
	{
		if (isOpen)
		{
			// Opening groups leave preIndex unchanged.
			int index = 99;
			switch (sceneType)
			{
				case SceneType.City:
					buildingName = "CityGroup_" + index;
					break;
				case SceneType.Forest:
					buildingName = "ForestGroup_" + index;
					break;
				case SceneType.Outskirts:
					buildingName = "OutskirtGroup_" + index;
					break;
			}
		}
		else
		{
			for (int i = 0; i < eachRoadBuildingNum; i++)
			{
				// In the city scene, a previous index of 30 or more (tunnel 31-33 or MBridge 41)
				// forces a plain city group. That also sets preIndex to 1, so two city segments in
				// a row cannot both be tunnels or MBridge.
				if (IsNormalIndex(MonoSingletonBase<CreateRoadManage>.Instance.preIndex))
				{
					buildingName = GetCityStraightName();
				}
				else
				{
					switch (roadType)
					{
						case RoadType.CityTunnel:
							buildingName = GetCityTunnelName();
							break;
						case RoadType.Bridge:
							buildingName = GetBridgeName();
							break;
						case RoadType.MBridge:
							buildingName = GetMBridgeName();
							break;
						case RoadType.CityStraight:
						case RoadType.CToFStraight:
							buildingName = GetCityStraightName();
							break;
						case RoadType.ForestStraight:
							buildingName = GetForestStraightName();
							break;
						case RoadType.ForestTrees:
						case RoadType.FToCStraight:
							buildingName = GetForestTreesName();
							break;
						case RoadType.OutskirtsStraight:
							buildingName = GetOutskirtsStraightName();
							break;
						case RoadType.OutskritStones:
							buildingName = GetOutskirtsStoneName();
							break;
						case RoadType.OutskritPortraitStone:
							buildingName = GetOutskirtsPortraitStoneName();
							break;
						case RoadType.OutskritBridge:
							buildingName = GetOutskirtsBridgeName();
							break;
					}
				}
			}
		}

		// Spawn happens once, after the name is chosen, with the group at the segment's local
		// origin.
		buildingTran = sceneObjPool.Spawn(buildingName, transform);
		buildingTran.localPosition = Vector3.zero;
		MonoSingletonBase<CreateItemGroupManage>.Instance.ReadyItems(buildingTran);
		buildList.Add(buildingTran);
	}

	private string GetMBridgeName()
	{
		// Integer Range excludes its upper bound, so index is always 41.
		int index = UnityEngine.Random.Range(41, 42);
		string temp = "CityGroup_" + index;
		MonoSingletonBase<CreateRoadManage>.Instance.preIndex = index;
		return temp;
	}

	private string GetBridgeName()
	{
		// Index is always 21.
		int index = UnityEngine.Random.Range(21, 22);
		string temp = "CityGroup_" + index;
		MonoSingletonBase<CreateRoadManage>.Instance.preIndex = index;
		return temp;
	}

	private string GetCityStraightName()
	{
		// Index is always 1.
		int index = UnityEngine.Random.Range(1, 2);
		string temp = "CityGroup_" + index;
		MonoSingletonBase<CreateRoadManage>.Instance.preIndex = index;
		return temp;
	}

	private string GetCityTunnelName()
	{
		// Index is 31 to 33.
		int index = UnityEngine.Random.Range(31, 34);
		string temp = "CityGroup_" + index;
		MonoSingletonBase<CreateRoadManage>.Instance.preIndex = index;
		return temp;
	}

	private string GetForestStraightName()
	{
		// Index is 1 to 7.
		int index = UnityEngine.Random.Range(1, 8);
		string temp = "ForestGroup_" + index;
		MonoSingletonBase<CreateRoadManage>.Instance.preIndex = index;
		return temp;
	}

	private string GetForestTreesName()
	{
		// Index is 11 or 12.
		int index = UnityEngine.Random.Range(11, 13);
		string temp = "ForestGroup_" + index;
		MonoSingletonBase<CreateRoadManage>.Instance.preIndex = index;
		return temp;
	}

	private string GetOutskirtsStraightName()
	{
		// Index is 1 to 5.
		int index = UnityEngine.Random.Range(1, 6);
		string temp = "OutskirtGroup_" + index;
		MonoSingletonBase<CreateRoadManage>.Instance.preIndex = index;
		return temp;
	}

	private string GetOutskirtsStoneName()
	{
		// Index is always 11.
		int index = UnityEngine.Random.Range(11, 12);
		string temp = "OutskirtGroup_" + index;
		MonoSingletonBase<CreateRoadManage>.Instance.preIndex = index;
		return temp;
	}

	private string GetOutskirtsPortraitStoneName()
	{
		// Index is 21 to 23.
		int index = UnityEngine.Random.Range(21, 24);
		string temp = "OutskirtGroup_" + index;
		MonoSingletonBase<CreateRoadManage>.Instance.preIndex = index;
		return temp;
	}

	private string GetOutskirtsBridgeName()
	{
		// Index is 31 or 32.
		int index = UnityEngine.Random.Range(31, 33);
		string temp = "OutskirtGroup_" + index;
		MonoSingletonBase<CreateRoadManage>.Instance.preIndex = index;
		return temp;
	}

	/// <summary>
	/// True only in the city scene with an index of 30 or more; the bridge index 21 does not count.
	/// </summary>
	private bool IsNormalIndex(int index)
	{
		switch (sceneType)
		{
			case SceneType.City:
				{
					if (index >= 30)
					{
						return true;
					}
				}
				break;
		}

		return false;
	}

	/// <summary>
	/// CToFStraight counts as city and FToCStraight as forest; any unlisted type falls back to
	/// city.
	/// </summary>
	private SceneType JudgeSceneType(RoadType roadType)
	{
		switch (roadType)
		{
			case RoadType.CityStraight:
			case RoadType.CityTunnel:
			case RoadType.Cross:
			case RoadType.Bridge:
			case RoadType.MBridge:
			case RoadType.CToFStraight:
				return SceneType.City;
			case RoadType.ForestStraight:
			case RoadType.ForestTrees:
			case RoadType.FToCStraight:
				return SceneType.Forest;
			case RoadType.OutskirtsStraight:
			case RoadType.OutskritStones:
			case RoadType.OutskritPortraitStone:
			case RoadType.OutskritBridge:
				return SceneType.Outskirts;
			default:
				return SceneType.City;
		}
	}
}
