using System;
using UnityEngine;

public class RebornGuide : MonoBehaviour
{
    public static RebornGuide Instance;

    public void Show()
    {
        throw new NotImplementedException("part E");
    }
}
