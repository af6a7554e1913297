using System;
using UnityEngine;

public class UIController : MonoBehaviour
{
    public static UIController Instance;

    public UIBoxType curBoxType;
    public UIBoxBase mainInterface;
    public UIBoxBase shopBox;
    public BackgroundEffect UIBG;

    public void Show(UIBoxType boxType)
    {
        throw new NotImplementedException("part C");
    }

    public void Hide(UIBoxType boxType)
    {
        throw new NotImplementedException("part C");
    }

    public void HideOtherCamera()
    {
        throw new NotImplementedException("part C");
    }
}
