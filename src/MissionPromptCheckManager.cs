using System;
using UnityEngine;

public class MissionPromptCheckManager : MonoBehaviour
{
    public static MissionPromptCheckManager Instace;

    public void Recycle(Transform tran)
    {
        throw new NotImplementedException("part D");
    }
}
