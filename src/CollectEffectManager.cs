using PathologicalGames;
using UnityEngine;

/// <summary>
/// The UI's collect effects (a CollectEffect prefab such as "UICoin") flying to a HUD counter.
/// </summary>
public class CollectEffectManager : MonoBehaviour
{
    public static CollectEffectManager Instance;

    public SpawnPool CollectEffectPool;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Spawns the effect of that name, flying to pos: the HUD's coin counter, the point CollectEffect
    /// itself flies to.
    /// </summary>
    public void Place(string name, Vector3 pos)
    {
        CollectEffectPool.Spawn(name, transform).GetComponent<CollectEffect>().AnimEffectDirect();
    }

    public void Recycle(Transform tran)
    {
        CollectEffectPool.Despawn(tran);
    }
}
