using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// The run's pop-ups, spawned from TipObjPool under this object: number tips (ItemParticle and
/// TipItem), the special events' banner (SpecialEventsItem) and the energy particles flying to the
/// bar (TipsChongNeng, at most MaxChongNeng at once: the oldest goes back first).
/// </summary>
public class TipPoolManager : MonoBehaviour
{
    public static TipPoolManager Instance;

    public enum CNParticleType
    {
        Red,
        Blue,
    }

    const int MaxChongNeng = 5;

    public SpawnPool TipObjPool;
    public Material redMaterial;
    public Material blueMaterial;

    List<Transform> chongNengList = new List<Transform>();

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The tip of a monster hit: the 20 score its callers add.
    /// </summary>
    public void Show()
    {
        StringShow(TipType.Score, 20);
    }

    public void StringShow(TipType type, int number)
    {
        TipObjPool.Spawn("ItemParticle", transform).GetComponent<ItemParticle>().PlayParticle(type, number, TipObjPool);
    }

    public void ShowSpecialEventsText(ItemType type)
    {
        TipObjPool.Spawn("SpecialEventsItem", transform).GetComponent<SpecialEventsItem>().ShowText(type);
    }

    public void SpawnChongNeng(CNParticleType type)
    {
        Transform tran = TipObjPool.Spawn("TipsChongNeng", transform);
        chongNengList.Add(tran);
        if (chongNengList.Count > MaxChongNeng)
        {
            Transform oldest = chongNengList[0];
            RemoveChongNengInList(oldest);
            Recycle(oldest);
        }
        tran.GetComponent<TipsChongNeng>().PlayParticle(type == CNParticleType.Red ? redMaterial : blueMaterial);
    }

    public void RemoveChongNengInList(Transform tran)
    {
        chongNengList.Remove(tran);
    }

    public void Recycle(Transform tran)
    {
        TipObjPool.Despawn(tran);
    }
}
