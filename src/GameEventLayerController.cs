using System;
using UnityEngine;

public class GameEventLayerController : MonoSingletonBase<GameEventLayerController>
{
    public enum EventLayer
    {
        UI,
        Dialog,
        SecondDialog,
        ThirdDialog,
        ForthDialog,
        GuideLayer,
    }

    public override void Init()
    {
        throw new NotImplementedException("part F");
    }

    public void SetEventLayer(EventLayer layer)
    {
        throw new NotImplementedException("part F");
    }

    public EventLayer GetPreEventLayer()
    {
        throw new NotImplementedException("part F");
    }
}
