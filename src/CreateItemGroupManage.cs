using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Lays the level's item groups (ItemGroupData) one after another where the road ends, each with
/// the road under it, while the next one is within LayAhead of the player; the level's groups come
/// in order and start over after the last, the endless mode picks them at random. A group the player
/// has left behind goes back to the pool. Nothing more is laid after a win.
/// </summary>
public class CreateItemGroupManage : MonoSingletonBase<CreateItemGroupManage>
{
    private const float LayAhead = 128f;

    private SpawnPool itemPool;
    private int level;
    private int groupCount;
    private int nextIndex;
    private float nextGroupZ;
    private bool isWin;
    private List<Transform> groupList = new List<Transform>();
    private List<float> groupEnds = new List<float>();
    private HashSet<Transform> builtGroups = new HashSet<Transform>();

    public override void Init()
    {
        if (itemPool == null)
        {
            itemPool = PoolManager.Pools["ItemPool"];
        }
        PlayerData data = SingletonBase<PlayerData>.Instance;
        level = data.IsWuJinGameMode() ? 99 : data.GetSelectedLevel();
        groupCount = ItemGroupData.Instance.GetGroupCount(level);
        nextIndex = 0;
        isWin = false;
        // The first group starts where the opening road pieces end.
        List<Transform> roads = MonoSingletonBase<CreateRoadManage>.Instance.RoadList;
        nextGroupZ = roads[roads.Count - 1].localPosition.z + CreateRoadManage.EachRoadLength;
        CreateGroup();
    }

    void Update()
    {
        if (isWin || itemPool == null || PlayerController.Instance == null)
        {
            return;
        }
        float playerZ = PlayerController.Instance.transform.position.z;
        if (nextGroupZ - playerZ <= LayAhead)
        {
            CreateGroup();
        }
        if (groupList.Count > 0 && playerZ > groupEnds[0] + CreateRoadManage.EachRoadLength / 4f)
        {
            RemoveGroup();
        }
    }

    void CreateGroup()
    {
        int n = SingletonBase<PlayerData>.Instance.IsWuJinGameMode() ? Random.Range(1, groupCount + 1) : nextIndex % groupCount + 1;
        nextIndex++;
        int id = ItemGroupData.GetGroupId(level, n);
        Transform group = itemPool.Spawn(ItemGroupData.Instance.GetPrefabName(id), transform);
        group.localPosition = new Vector3(0, 0, nextGroupZ);
        ReadyItems(group);
        int pieces = MonoSingletonBase<CreateRoadManage>.Instance.CreateRoad(ItemGroupData.Instance.GetRoadType(id), ItemGroupData.Instance.GetLength(id));
        nextGroupZ += pieces * CreateRoadManage.EachRoadLength;
        groupList.Add(group);
        groupEnds.Add(nextGroupZ);
    }

    /// <summary>
    /// Readies the items of an item group or of a road piece's building: once when first built; a
    /// reused one is made whole again.
    /// </summary>
    public void ReadyItems(Transform group)
    {
        bool isNew = builtGroups.Add(group);
        foreach (ItemBase item in group.GetComponentsInChildren<ItemBase>(true))
        {
            if (isNew) item.Init(); else item.Reset();
        }
    }

    void RemoveGroup()
    {
        itemPool.Despawn(groupList[0]);
        groupList.RemoveAt(0);
        groupEnds.RemoveAt(0);
    }

    public void Win()
    {
        isWin = true;
    }
}
