using System;
using UnityEngine;

public class ModelBox : UIBoxBase
{
    public static ModelBox Instance;

    public override void Init()
    {
        throw new NotImplementedException("part H");
    }

    public override void Show()
    {
        throw new NotImplementedException("part H");
    }

    public override void Hide()
    {
        throw new NotImplementedException("part H");
    }

    public override void Back()
    {
        throw new NotImplementedException("part H");
    }

    public void ShowTotalAchieveCount()
    {
        throw new NotImplementedException("part H");
    }
}
