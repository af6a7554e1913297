using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Points at the targets of the level's goal as they come near: in a run whose goal is a kill
/// (MissionType KillLittleCount), each obstacle of the item groups not yet knocked away gets an
/// arrow (ArrowEffect, from ArrowPool) following it once within PromptDistance ahead of the player.
/// An arrow comes back here when done.
/// </summary>
public class MissionPromptCheckManager : MonoBehaviour
{
    public static MissionPromptCheckManager Instace;

    const float PromptDistance = 30f;
    static readonly Vector3 ArrowOffset = new Vector3(0, 2, 0);

    public SpawnPool ArrowPool;

    bool isKillMission;
    HashSet<Transform> prompted = new HashSet<Transform>();

    void Awake()
    {
        Instace = this;
    }

    void Start()
    {
        PlayerData data = SingletonBase<PlayerData>.Instance;
        // The endless mode has no goal.
        isKillMission = !data.IsWuJinGameMode()
            && MissionData.Instance.GetMissionType(LevelData.Instance.GetMissionId(data.GetSelectedLevel())) == "KillLittleCount";
    }

    void Update()
    {
        if (!isKillMission || PlayerController.Instance == null)
        {
            return;
        }
        float playerZ = PlayerController.Instance.transform.position.z;
        foreach (ObstacleBase target in MonoSingletonBase<CreateItemGroupManage>.Instance.GetComponentsInChildren<ObstacleBase>())
        {
            float ahead = target.transform.position.z - playerZ;
            // Passed, it may come again with its group reused.
            if (ahead < 0)
            {
                prompted.Remove(target.transform);
            }
            else if (ahead < PromptDistance && target.isActive && prompted.Add(target.transform))
            {
                ArrowPool.Spawn("ArrowEffect").GetComponent<ArrowEffect>().FollowTarget(target.transform, ArrowOffset);
            }
        }
    }

    public void Recycle(Transform tran)
    {
        ArrowPool.Despawn(tran);
    }
}
