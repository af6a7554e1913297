using PathologicalGames;
using UnityEngine;

/// <summary>
/// Keeps the mission prompts' arrows (ArrowEffect) in ArrowPool; an arrow comes back here when done.
/// </summary>
public class MissionPromptCheckManager : MonoBehaviour
{
    public static MissionPromptCheckManager Instace;

    public SpawnPool ArrowPool;

    void Awake()
    {
        Instace = this;
    }

    public void Recycle(Transform tran)
    {
        ArrowPool.Despawn(tran);
    }
}
