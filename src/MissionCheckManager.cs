using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Links the level's mission to the GameData counter it counts (MissionData's MissionType names it)
/// and feeds MissionState each time the whole count changes; once the last step is met, MissionState
/// checks the win. The endless mode has no mission.
/// </summary>
public class MissionCheckManager : SingletonBase<MissionCheckManager>
{
    private FieldInfo counterField;
    private PropertyInfo counterProperty;
    private int lastStep;
    private int fedCount;
    private bool isTimeLimit;
    private bool isWinChecked;

    public void Init()
    {
        counterField = null;
        counterProperty = null;
        PlayerData data = SingletonBase<PlayerData>.Instance;
        if (data.IsWuJinGameMode())
        {
            return;
        }
        int level = data.GetSelectedLevel();
        int missionId = LevelData.Instance.GetMissionId(level);
        string counter = MissionData.Instance.GetMissionType(missionId);
        counterField = typeof(GameData).GetField(counter);
        counterProperty = typeof(GameData).GetProperty(counter);
        int[] steps = LevelData.Instance.GetLevelTargetCountArr(level);
        lastStep = steps[steps.Length - 1];
        isTimeLimit = missionId == 14;
        if (isTimeLimit)
        {
            // A time-limit level is finished once the run has covered its item groups' road.
            lastStep = 0;
            for (int n = 1; n <= ItemGroupData.Instance.GetGroupCount(level); n++)
            {
                lastStep += (int)ItemGroupData.Instance.GetLength(ItemGroupData.GetGroupId(level, n));
            }
        }
        fedCount = 0;
        isWinChecked = false;
    }

    /// <summary>
    /// Called by GameData each frame of the run.
    /// </summary>
    public void Check()
    {
        if ((counterField == null && counterProperty == null) || MissionState.Instance == null)
        {
            return;
        }
        GameData gameData = MonoSingletonBase<GameData>.Instance;
        float value = Convert.ToSingle(counterField != null ? counterField.GetValue(gameData) : counterProperty.GetValue(gameData, null));
        int count = Mathf.FloorToInt(value);
        if (count == fedCount)
        {
            return;
        }
        fedCount = count;
        MissionState.Instance.UpdateState(value);
        if (!isWinChecked && (isTimeLimit ? gameData.RunDistance : count * (MissionState.Instance.IsHalfMission ? 2 : 1)) >= lastStep)
        {
            isWinChecked = true;
            MissionState.Instance.StartCoroutine(MissionState.Instance.DelayCheckWin());
        }
    }
}
