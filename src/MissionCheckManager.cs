using System;
using UnityEngine;

public class MissionCheckManager : SingletonBase<MissionCheckManager>
{
    public void Init()
    {
        throw new NotImplementedException("part C");
    }
}
