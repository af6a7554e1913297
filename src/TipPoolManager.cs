using System;
using UnityEngine;

public class TipPoolManager : MonoBehaviour
{
    public static TipPoolManager Instance;

    public enum CNParticleType
    {
        Red,
        Blue,
    }

    public PathologicalGames.SpawnPool TipObjPool;

    public void Show()
    {
        throw new NotImplementedException("part D");
    }

    public void StringShow(TipType type, int number)
    {
        throw new NotImplementedException("part D");
    }

    public void ShowSpecialEventsText(ItemType type)
    {
        throw new NotImplementedException("part D");
    }

    public void SpawnChongNeng(CNParticleType type)
    {
        throw new NotImplementedException("part D");
    }

    public void RemoveChongNengInList(Transform tran)
    {
        throw new NotImplementedException("part D");
    }

    public void Recycle(Transform tran)
    {
        throw new NotImplementedException("part D");
    }
}
