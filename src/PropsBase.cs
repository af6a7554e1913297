using System;
using UnityEngine;

public class PropsBase : ItemBase
{
    public override void GetItem()
    {
        throw new NotImplementedException("part D");
    }

    public override void PlayItemAnimation()
    {
        throw new NotImplementedException("part D");
    }

    public override void Init()
    {
        throw new NotImplementedException("part D");
    }

    public override void Reset()
    {
        throw new NotImplementedException("part D");
    }

    public void HideObj()
    {
        throw new NotImplementedException("part D");
    }

    public override void UseAbsorbAnim(Transform target)
    {
        throw new NotImplementedException("part D");
    }
}
