/*
 * Drives an obstacle that, once the player enters its trigger, slides to one of three lanes while
 * playing a fixed chain of animation clips; in the running style it also moves toward the player
 * each frame until hit. Action starts the lane tween and two coroutines: one chains the clips, the
 * other holds a child model at its world position while the root tweens. GetItem acts once per
 * reset, guarded by justOnce, which also ends the run loop. HitScreen then either parents the
 * object to the player for a screen animation or launches it away through the base knock-back, and
 * Reset clears justOnce and restores the parent stored by Action.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class Aileiwang : ObstacleBase
{
	public Animation animControl;

    /// <summary>
    /// Chosen per object: SceneLeft only plays Action2 on spawn, SceneIn plays Run and moves, and
    /// only SceneIn can take the screen path in HitScreen.
    /// </summary>
    public AileiwangStyle curStyle;

    public enum AileiwangStyle
    {
        SceneLeft,
        SceneIn,
    }

    /// <summary>
    /// Captured in Action and restored by HitScreen and Reset, because the screen path reparents
    /// this object under the player.
    /// </summary>
    Transform origParent;
    public Transform baertanModel;

    /// <summary>
    /// Lane x positions; Action picks one, e.g. index 2 sends the object to x = 1.8 with y forced
    /// to 0 and z kept.
    /// </summary>
    float[] randomPos = { -1.8f, 0, 1.8f };

    /// <summary>
    /// Set on the first hit so later GetItem calls return early and Move's loop exits; only Reset
    /// clears it.
    /// </summary>
    bool justOnce = false;

	Vector3 runDirect = Vector3.back; 
	/// <summary>
	/// Move translates this many units per second along local back, about 0.167 units a frame at 60
	/// fps.
	/// </summary>
	float runSpeed = 10;

	public void Action()
	{  
        origParent = transform.parent;
        StartCoroutine(PlayAnim());

        // The integer overload of Random.Range excludes the upper bound, so index is 0, 1 or 2,
        // matching randomPos.
        int index = UnityEngine.Random.Range(0, 3);
        HOTween.To(transform, 1.1f, new TweenParms()
            .Prop("position", new Vector3(randomPos[index], 0, transform.position.z)));

        // The model's world position is captured before the tween starts, so the loop below can
        // pin it there while the root slides; after that it moves with the root.
        Vector3 pos = baertanModel.transform.position;
        StartCoroutine(SetbaertanModelPosition(pos));
	}

    IEnumerator SetbaertanModelPosition(Vector3 orgPosition)
    {
        // Runs only while HOTween still tweens this transform; once the 1.1 s tween ends the model
        // is released and follows its parent again.
        while (HOTween.IsTweening(transform))
        {
            baertanModel.position = orgPosition;
            yield return 0;
        }
    }

    IEnumerator PlayAnim()
    {
        // Each stage replays its clip every frame until normalizedTime reaches 0.95, then moves to
        // the next; while the game is paused a stage waits without calling Play.
        while (animControl["PreAttack"].normalizedTime < 0.95)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return 0;
            }
            animControl.Play("PreAttack");
            yield return 0;
        }
        while (animControl["AftAttack"].normalizedTime < 0.95)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return 0;
            }

            animControl.Play("AftAttack");
            yield return 0;
        }
        while (animControl["Idle"].normalizedTime < 0.95)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return 0;
            }

            animControl.Play("Idle");
            yield return 0;
        }


       // After PreAttack, AftAttack and Idle the chain ends on Action1, which is left playing.
       animControl.Play("Action1");
       yield return 0;
    }

	public override void PlayItemAnimation()
	{
        if (curStyle == AileiwangStyle.SceneLeft)
        {
            animControl.Play("Action2");
        }
        else if (curStyle == AileiwangStyle.SceneIn)
        {
            animControl.Play("Run");
            StartCoroutine(Move());
        }
	}

	IEnumerator Move()
	{
        while (gameObject.activeInHierarchy && !justOnce)
		{
             while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return 0;
            }

        	transform.Translate(runDirect * runSpeed * Time.deltaTime);
			yield return 0;
		}
	}
    public override void GetItem()
    {
        if (justOnce)
            return;

        AudioManger.Instance.PlaySound(AudioManger.SoundName.Hit);

        // Set before the hit effects so a second contact while they run returns at the guard
        // above.
        justOnce = true;
        PlayerController.Instance.PlayC_xiaorenParticle();
        TipPoolManager.Instance.Show();
        StopCoroutine(Move());
        StartCoroutine(HitScreen());

        PlayerController.Instance.PlayAttackAction();
        // Every first hit adds 20 score, whichever branch HitScreen then takes.
        MonoSingletonBase<GameData>.Instance.ScoreCount += 20;
    }

    public override void Reset()
    {
        justOnce = false;
        if (origParent != null)
            transform.parent = origParent;

        base.Reset();
    }

    IEnumerator HitScreen()
    {
        // Random.Range(0, 2) yields 0 or 1, so a SceneIn obstacle takes the screen path on about
        // half of its hits; SceneLeft never does.
        if (curStyle == AileiwangStyle.SceneIn
            && Random.Range(0, 2) == 1)
        {
            MonoSingletonBase<GameData>.Instance.KillAiLeiWangCount ++;
            MonoSingletonBase<GameData>.Instance.CurEnergyNum += 10;

            // Parented to the player so it travels with it, and the position is still rewritten
            // each frame to 0.5 left of and 2 ahead of the player at ground height.
            transform.parent = PlayerController.Instance.transform;
            while (animControl["Screen"].normalizedTime < 0.95)
            {
                while (MonoSingletonBase<GameData>.Instance.IsPause)
                {
                    yield return 0;
                }
                animControl.Play("Screen");
                transform.position = new Vector3(PlayerController.Instance.transform.position.x - 0.5f, 0, PlayerController.Instance.transform.position.z + 2);
                yield return 0;
            }
            // Puts the object back under the parent captured in Action once Screen passes 0.95.
            transform.parent = origParent;
            yield break;
        }

        // Knock-back settings for the base BeAttackedAnimation: the direction is about 15° above
        // forward (sin 15° ≈ 0.259, cos 15° ≈ 0.966), at speed 80 for 2 seconds.
        attackedDirect = new Vector3(0, 0.259f, 0.966f);
        rotateDirect = new Vector3(0, 0, 0);
        attackedSpeed = 80;
        flytime = 2;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.BigHit);
        BeAttackedAnimation();
        yield break;
        
    }
}
