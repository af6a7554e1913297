using System;
using UnityEngine;

public class ScoreBox : MonoBehaviour
{
    public static ScoreBox Instance;

    [HideInInspector]
    public bool payBoxHide;

    public void SetButtonDisable()
    {
        throw new NotImplementedException("part E");
    }
}
