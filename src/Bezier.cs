using System;
using UnityEngine;

public class Bezier
{
    public Bezier(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3)
    {
        throw new NotImplementedException("part D");
    }

    public Vector3 GetPointAtTime(float t)
    {
        throw new NotImplementedException("part D");
    }
}
