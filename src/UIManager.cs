using System;
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    public void Init()
    {
        throw new NotImplementedException("part C");
    }

    public void Win()
    {
        throw new NotImplementedException("part C");
    }

    public void ChangeToLight()
    {
        throw new NotImplementedException("part C");
    }
}
