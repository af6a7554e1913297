/*
 * Lays out the road as a chain of pooled segments along local z, and recycles them as the player
 * passes. Init places three opening segments. CreateRoad(type, length) appends enough 64-unit
 * segments to cover an item group and adds their length to curRoadLength. RemoveRoad returns
 * segments to the pool and subtracts their length again. Each spawned segment gets its
 * RoadBase.Init call right after it is placed, and its Reset call right before it is despawned.
 * NextRoadPos is the shared placement cursor: each spawn takes it and then moves it forward by
 * EachRoadLength.
 */
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;
using System;

public class CreateRoadManage : MonoSingletonBase<CreateRoadManage>
{
	[HideInInspector]
	public int randomIndex;

	/// <summary>
	/// Looked up once from PoolManager under "RoadPool"; segments and the sky are spawned from it
	/// and despawned back to it.
	/// </summary>
	private SpawnPool SceneObjPool;
	private int RandomType;
	private Transform RoadTran;
	private Transform RoadParent;
	/// <summary>
	/// Total length of segments created by group calls, minus removed ones. Init's three opening
	/// segments are not counted, and Init resets this to 0.
	/// </summary>
	public float curRoadLength;
	/// <summary>
	/// Placement cursor: the three opening segments land at z -128, -64 and 0, and later segments
	/// continue in 64-unit steps.
	/// </summary>
	private Vector3 NextRoadPos = new Vector3(0, 0, -128f);
	private Vector3 NextRoadRotate = Vector3.zero;

	[HideInInspector]
	public List<Transform> RoadList = new List<Transform>();

	[HideInInspector]
	public int preIndex = 2;

	public float roadLengthTemp;

	/// <summary>
	/// Holds the count from the latest group call. CreateRoad(type, isOpen) reads it, so a Cross
	/// request made while it is non-zero becomes a city straight.
	/// </summary>
	private int roadNum;

	public static float EachRoadLength = 64f;

	private Transform skyStran;

	public override void Init()
	{
		RoadParent = transform;
		if (SceneObjPool == null)
		{
			SceneObjPool = PoolManager.Pools["RoadPool"];
		}

		// New players get three outskirts segments; other players get three segments of the type
		// read for their selected level.
		if (SingletonBase<PlayerData>.Instance.GetNewPlayerState())
		{
			RandomCreateRoad(RoadType.OutskirtsStraight, true);
			RandomCreateRoad(RoadType.OutskirtsStraight, true);
			RandomCreateRoad(RoadType.OutskirtsStraight, true);
		}
		else
		{//生产道路路径
			int level = SingletonBase<PlayerData>.Instance.GetSelectedLevel();
			if (level < 99)
			{
				// Item id is built from the level: level 3 gives 2000000 + 30000 + 101 = 2030101.
				int itemId = 2000000 + level * 10000 + 100 + 1;
				RoadType type = ItemGroupData.Instance.GetRoadType(itemId);
				RandomCreateRoad(type, true);
				RandomCreateRoad(type, true);
				RandomCreateRoad(type, true);
			}
			else
			{
				RandomCreateRoad(RoadType.ForestStraight, true);
				RandomCreateRoad(RoadType.ForestStraight, true);
				RandomCreateRoad(RoadType.ForestStraight, true);
			}
		}

		// Reset after the opening segments are placed, so counting starts from zero.
		curRoadLength = 0f;
		roadNum = 0;
	}

	public void RandomCreateRoad(RoadType type, bool isOpen)
	{
		CreateRoad(type, isOpen);
	}

	public int CreateRoad(RoadType roadType, float curItemGroupLength, bool isOpen = false)
	{
		roadLengthTemp = 0;
		roadNum = 0;
		// Loops until the covered length reaches the request, so it rounds up: a length of 150
		// gives 64, 128, 192 and returns 3. A length of zero or less returns 0.
		while (roadLengthTemp < curItemGroupLength)
		{
			CreateRoad(roadType, isOpen);
			curRoadLength += EachRoadLength;
			roadLengthTemp += EachRoadLength;
			roadNum++;
		}

		return roadNum;
	}

	public void CreateRoad(RoadType roadType, bool isOpen)
	{
		// Only the first segment of a group may be a crossing. roadNum is incremented after each
		// spawn, so it is still 0 on the first pass.
		if (roadNum != 0 && roadType == RoadType.Cross)
		{
			roadType = RoadType.CityStraight;
		}

		switch (roadType)
		{
			case RoadType.Cross:
				RoadTran = SceneObjPool.Spawn("CrossRoad", RoadParent);
				RoadTran.localPosition = NextRoadPos;
				RoadTran.localRotation = Quaternion.Euler(NextRoadRotate);
				NextRoadPos += new Vector3(0, 0, EachRoadLength);
				break;
			case RoadType.CityStraight://都市
			case RoadType.CityTunnel:
			case RoadType.Bridge:
			case RoadType.MBridge:
				RoadTran = SceneObjPool.Spawn("CityStraightRoad", RoadParent);
				RoadTran.localPosition = NextRoadPos;
				RoadTran.localRotation = Quaternion.Euler(NextRoadRotate);
				NextRoadPos += new Vector3(0, 0, EachRoadLength);
				break;
			case RoadType.ForestStraight:
			case RoadType.ForestTrees:
				RoadTran = SceneObjPool.Spawn("ForestStraightRoad", RoadParent);
				RoadTran.localPosition = NextRoadPos;
				RoadTran.localRotation = Quaternion.Euler(NextRoadRotate);
				NextRoadPos += new Vector3(0, 0, EachRoadLength);
				break;
			case RoadType.OutskirtsStraight:
			case RoadType.OutskritStones:
			case RoadType.OutskritPortraitStone:
			case RoadType.OutskritBridge:
				// Outskirts types share the forest prefab; its RoadBase still receives the
				// outskirts type.
				RoadTran = SceneObjPool.Spawn("ForestStraightRoad", RoadParent);
				RoadTran.localPosition = NextRoadPos;
				RoadTran.localRotation = Quaternion.Euler(NextRoadRotate);
				NextRoadPos += new Vector3(0, 0, EachRoadLength);
				break;
			case RoadType.CToFStraight://都市到魔法丛林
				RoadTran = SceneObjPool.Spawn("CToFStraightRoad", RoadParent);
				RoadTran.localPosition = NextRoadPos;
				RoadTran.localRotation = Quaternion.Euler(NextRoadRotate);
				NextRoadPos += new Vector3(0, 0, EachRoadLength);
				break;
			case RoadType.FToCStraight://魔法丛林到都市
				RoadTran = SceneObjPool.Spawn("FToCStraightRoad", RoadParent);
				RoadTran.localPosition = NextRoadPos;
				RoadTran.localRotation = Quaternion.Euler(NextRoadRotate);
				NextRoadPos += new Vector3(0, 0, EachRoadLength);
				break;
		}

		// Init runs after the segment has been positioned and rotated.
		RoadTran.GetComponent<RoadBase>().Init(roadType, isOpen);
		RoadList.Add(RoadTran);
	}

	public void CreatSky()
	{
		skyStran = SceneObjPool.Spawn("Sky", RoadParent);
		// The sky sits 30 units up, using the player's current world z as a local z under the
		// manager.
		skyStran.localPosition = new Vector3(0f, 30f, PlayerController.Instance.transform.position.z);
	}

	public void RemoveSky()
	{
		SceneObjPool.Despawn(skyStran);
	}

	public void RemoveRoadIndex()
	{
		if (RoadList.Count < 1)
		{
			return;
		}

		RemoveRoad(RoadList[0]);
	}

	public void CheckAndRemoveRoad(Transform roadTran)
	{
		// If the front segment's name differs from the segment whose exit was reached, the front
		// is removed as well, so the list front catches up.
		if (RoadList[0].name.CompareTo(roadTran.name) != 0)
		{
			RemoveRoad(RoadList[0]);
		}

		RemoveRoad(roadTran);
	}

	public void RemoveRoad(Transform roadTran)
	{
		// Nothing is removed after a win, for new players, or while the player is below z 200.
		if (MonoSingletonBase<GameData>.Instance.isWin || SingletonBase<PlayerData>.Instance.GetNewPlayerState()
				|| PlayerController.Instance.transform.position.z < 200f)
		{
			return;
		}

		if (RoadList.Contains(roadTran))
		{
			// The segment's spawned children go back to the pool before the segment itself does.
			roadTran.GetComponent<RoadBase>().Reset();
			curRoadLength -= EachRoadLength;
			SceneObjPool.Despawn(roadTran);
			RoadList.Remove(roadTran);
		}
	}

	public void HideRoad()
	{
		CreatSky();
	}

	public void ShowRoad()
	{
		RemoveSky();
	}
}
