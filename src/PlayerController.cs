using System;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public static PlayerController Instance;

    public enum DirectionInput
    {
        Left,
        Right,
        Up,
        Down,
    }

    public enum MustKillKind
    {
        Item,
        Skill,
    }

    public AnimatorManager animatorController;
    public ParticleSystem speedUpParticle;
    public GameObject newPlayerGuideCheck;

    [HideInInspector]
    public bool isCanTouch;
    [HideInInspector]
    public bool isHitAction;
    [HideInInspector]
    public bool isReduceHideItem;
    [HideInInspector]
    public bool IsMustKillong;
    [HideInInspector]
    public MustKillKind curMustkill;
    [HideInInspector]
    public bool speedUpLooping;

    public void Init()
    {
        throw new NotImplementedException("part C");
    }

    public void StartRun()
    {
        throw new NotImplementedException("part C");
    }

    public void SetPlayerInput(DirectionInput input)
    {
        throw new NotImplementedException("part C");
    }

    public static float GetAngle(Vector3 downPos, Vector3 upPos)
    {
        throw new NotImplementedException("part C");
    }

    public bool CheckProtectShield()
    {
        throw new NotImplementedException("part C");
    }

    public void HideProtectShield()
    {
        throw new NotImplementedException("part C");
    }

    public void ProtectShieldCollisionEffect()
    {
        throw new NotImplementedException("part C");
    }

    public void StartRemoveObstacle()
    {
        throw new NotImplementedException("part C");
    }

    public void StartMagnetCheck(float time)
    {
        throw new NotImplementedException("part C");
    }

    public void StartMustKillSkill(float distance)
    {
        throw new NotImplementedException("part C");
    }

    public void Enlarge()
    {
        throw new NotImplementedException("part C");
    }

    public void Recovery()
    {
        throw new NotImplementedException("part C");
    }

    public void PlayAttackAction()
    {
        throw new NotImplementedException("part C");
    }

    public void PlayGetCoinParticle()
    {
        throw new NotImplementedException("part C");
    }

    public void PlayGetScoreParticle()
    {
        throw new NotImplementedException("part C");
    }

    public void PlayGetNLDouParticle()
    {
        throw new NotImplementedException("part C");
    }

    public void PlayGetNewPropParticle()
    {
        throw new NotImplementedException("part C");
    }

    public void PlayC_xiaorenParticle()
    {
        throw new NotImplementedException("part C");
    }
}
