using System;
using UnityEngine;

public class CreateItemGroupManage : MonoSingletonBase<CreateItemGroupManage>
{
    public override void Init()
    {
        throw new NotImplementedException("part C");
    }

    public void Win()
    {
        throw new NotImplementedException("part C");
    }
}
