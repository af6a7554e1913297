using System;
using UnityEngine;

public class TryControlCamera : MonoBehaviour
{
    public static TryControlCamera instance;

    public void GoAround(int index)
    {
        throw new NotImplementedException("part C");
    }

    public void GoDown()
    {
        throw new NotImplementedException("part C");
    }

    public void GoStraight()
    {
        throw new NotImplementedException("part C");
    }

    public void GoUp()
    {
        throw new NotImplementedException("part C");
    }
}
