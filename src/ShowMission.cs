using System;
using UnityEngine;

public class ShowMission : MonoBehaviour
{
    public static ShowMission Instance;

    public void SetMissionIcon(string iconName)
    {
        throw new NotImplementedException("part E");
    }

    public void SetMissionText(string text)
    {
        throw new NotImplementedException("part E");
    }
}
