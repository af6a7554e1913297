using System;
using UnityEngine;

public class AnimatorManager : MonoBehaviour
{
    public void Init(bool isPlayer)
    {
        throw new NotImplementedException("part C");
    }

    public void Show()
    {
        throw new NotImplementedException("part C");
    }

    public void Idle()
    {
        throw new NotImplementedException("part C");
    }

    public void MultiAttack(int index)
    {
        throw new NotImplementedException("part C");
    }

    public void DodgeLeft()
    {
        throw new NotImplementedException("part C");
    }

    public void DodgeRight()
    {
        throw new NotImplementedException("part C");
    }
}
