using System;
using UnityEngine;

public class MainInterfaceControl : UIBoxBase
{
    public static MainInterfaceControl Instance;

    [HideInInspector]
    public bool playMusicAndSound;

    public override void Init()
    {
        throw new NotImplementedException("part G");
    }

    public override void Show()
    {
        throw new NotImplementedException("part G");
    }

    public override void Hide()
    {
        throw new NotImplementedException("part G");
    }

    public override void Back()
    {
        throw new NotImplementedException("part G");
    }

    public void ShowButton(bool isPlaySound = true)
    {
        throw new NotImplementedException("part G");
    }
}
