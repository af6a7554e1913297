using System;
using UnityEngine;

public class CollectEffectManager : MonoBehaviour
{
    public static CollectEffectManager Instance;

    public void Place(string name, Vector3 pos)
    {
        throw new NotImplementedException("part D");
    }

    public void Recycle(Transform tran)
    {
        throw new NotImplementedException("part D");
    }
}
