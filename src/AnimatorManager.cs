/*
 * Plays a model's legacy Animation clips by name. Init finds the Animation, or adds one, and
 * starts Idle. Update restarts Run for the player once GameData reports the run has begun.
 */
using UnityEngine;

/// <summary>
/// Plays a model's clips (legacy Animation). The player's model runs again whenever a clip ends.
/// </summary>
public class AnimatorManager : MonoBehaviour
{
    private Animation anim;
    private bool isPlayer;

    public void Init(bool isPlayer)
    {
        this.isPlayer = isPlayer;
        anim = GetComponent<Animation>();
        if (anim == null)
        {
            anim = gameObject.AddComponent<Animation>();
        }
        Idle();
    }

    void Update()
    {
        // A one-shot clip such as a dodge falls back to Run; before the run starts, an ended clip
        // is left stopped.
        if (isPlayer && !anim.isPlaying && MonoSingletonBase<GameData>.Instance.isStartRun)
        {
            Play("Run");
        }
    }

    public void Play(string clip)
    {
        anim.Play(clip);
    }

    public void Show()
    {
        Play("Show");
    }

    public void Idle()
    {
        Play("Idle");
    }

    public void MultiAttack(int index)
    {
        // For example, MultiAttack(2) plays "Attack2".
        Play("Attack" + index);
    }

    public void DodgeLeft()
    {
        Play("DodgeLeft");
    }

    public void DodgeRight()
    {
        Play("DodgeRight");
    }
}
