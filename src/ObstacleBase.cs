using System;
using UnityEngine;

public class ObstacleBase : ItemBase
{
    public Vector3 attackedDirect;
    public Vector3 rotateDirect;
    public float attackedSpeed;
    public float flytime;
    public int reducePlayerHP;
    public bool isActive = true;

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

    public virtual void BeAttackedAnimation()
    {
        throw new NotImplementedException("part D");
    }

    public void PlayObstacleSound()
    {
        throw new NotImplementedException("part D");
    }

    public override void MustKillEffect(PlayerController.MustKillKind mustKind)
    {
        throw new NotImplementedException("part D");
    }
}
