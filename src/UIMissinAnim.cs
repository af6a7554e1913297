using System;
using UnityEngine;

public class UIMissinAnim : MonoBehaviour
{
    public void Anim(Vector3 pos, string iconName)
    {
        throw new NotImplementedException("part E");
    }
}
