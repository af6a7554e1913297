/*
 * Shows a tutorial prompt for one swipe direction and waits for the player to perform it. Show
 * pauses the game, turns the arrow to one of four fixed rotations and loops the hand sliding
 * between two points. SlideOnDown and SlideOnUp record the press and release mouse positions and
 * classify the swipe. Only a swipe that matches the stored guideType unpauses the game, stops the
 * hand tween, hides the prompt and forwards the matching input to PlayerController. After a
 * matched Left swipe with isFinishNewPlayerGuide set, a coroutine ends the guide one second later.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class NewPlayerGuide : MonoBehaviour {

    /// <summary>
    /// Static handle set only by Init, so it stays null until Init has run.
    /// </summary>
    public static NewPlayerGuide Instance;
    public GameObject GuideObj;

    public Transform arrow;
    public Transform hand;

    //是否需要完成新人引导
    [HideInInspector]
    public bool isFinishNewPlayerGuide;

    /// <summary>
    /// Direction requested by the last Show call; SlideOnUp compares the classified swipe against
    /// it.
    /// </summary>
    private GuideType guideType;

    private Vector3 downPos;
    private Vector3 upPos;

    /// <summary>
    /// Arrow rotations picked by the Show*Animation methods: index 3 for Left, 0 for Right, 1 for
    /// Roll and 2 for Jump.
    /// </summary>
    private Vector3[] arrowRotate = { new Vector3(0, 0, 180), new Vector3(0, 0, 90), new Vector3(0, 0, 270), new Vector3(0, 0, 0) };

    public void Init() {
        Instance = this;
    }

    public void Show(GuideType guideType) {

        this.guideType = guideType;
        GuideObj.SetActive(true);

        switch (guideType)
        {
            case GuideType.Left: ShowLeftAnimation(); break;
            case GuideType.Right: ShowRightAnimation(); break;
            case GuideType.Jump: ShowJumpAnimation(); break;
            case GuideType.Roll: ShowRollAnimation(); break;
        }

        // Within this class, only a matching swipe in SlideOnUp lifts this pause.
        MonoSingletonBase<GameData>.Instance.IsPause = true;
    }

    void ShowLeftAnimation()
    {
        arrow.localRotation = Quaternion.Euler(arrowRotate[3]);
        hand.localPosition = new Vector3(110, -38, 0);
        // The hand starts at x 110 and slides to x -45 in 0.8 seconds; Loops(int.MaxValue) keeps
        // it repeating until HOTween.Kill(hand) in SlideOnUp.
        HOTween.To(hand, 0.8f, new TweenParms().Prop("localPosition", new Vector3(-45, -38, 0)).Loops(int.MaxValue).Ease(EaseType.Linear));
    }

    void ShowRightAnimation()
    {
        arrow.localRotation = Quaternion.Euler(arrowRotate[0]);
        hand.localPosition = new Vector3(-45, -38, 0);
        HOTween.To(hand, 0.8f, new TweenParms().Prop("localPosition", new Vector3(110, -38, 0)).Loops(int.MaxValue).Ease(EaseType.Linear));
    }

    void ShowRollAnimation()
    {
        arrow.localRotation = Quaternion.Euler(arrowRotate[1]);
        hand.localPosition = new Vector3(32, 38, 0);
        // Roll and Jump tween between the same two points at x 32, y 38 and y -110, in opposite
        // order, so the hand moves down for Roll and up for Jump.
        HOTween.To(hand, 0.8f, new TweenParms().Prop("localPosition", new Vector3(32, -110, 0)).Loops(int.MaxValue).Ease(EaseType.Linear));
    }

    void ShowJumpAnimation()
    {
        arrow.localRotation = Quaternion.Euler(arrowRotate[2]);
        hand.localPosition = new Vector3(32, -110, 0);
        HOTween.To(hand, 0.8f, new TweenParms().Prop("localPosition", new Vector3(32, 38, 0)).Loops(int.MaxValue).Ease(EaseType.Linear));
    }

    private void SlideOnDown() {
        // Must run before SlideOnUp, which measures the swipe from this position.
        downPos = Input.mousePosition;
    }

    private void SlideOnUp() {
        upPos = Input.mousePosition;
        float angle;

        //根据滑动向量与屏幕X轴的正方向的夹角判断方向
        angle = PlayerController.GetAngle(downPos, upPos);

        // A swipe of 10 units or less on both axes has no direction, so a tap matches no prompt.
        GuideType? direction = null;

        // Horizontal travel over 10 units in either direction is tested first, so a diagonal swipe
        // is settled by the angle test inside these two branches.
        if (upPos.x - downPos.x > 10) {
            if (angle < 45 && angle > -45) {
                //右
                direction = GuideType.Right;
            }
            else if (angle >= 45) {
                //上
                direction = GuideType.Jump;
            }
            else if (angle <= -45) {
                //下
                direction = GuideType.Roll;
            }
        }
        else if (upPos.x - downPos.x < -10) {
            // On a leftward swipe the angle signs map the other way round from the rightward
            // branch: 45 or more gives Roll and -45 or less gives Jump.
            if (angle < 45 && angle > -45) {
                //左
                direction = GuideType.Left;
            }
            else if (angle >= 45) {
                //下
                direction = GuideType.Roll;
            }
            else if (angle <= -45) {
                //上
                direction = GuideType.Jump;
            }
        }
        else if (upPos.y - downPos.y > 10) {
            // Reached only when horizontal travel is within 10 units, so the angle here is usually
            // steep; an exactly vertical swipe (no horizontal travel) reads 90 here.
            if (upPos.x - downPos.x >= 0) {
                if (angle > 45 && angle <= 90) {
                    //上
                    direction = GuideType.Jump;
                }
                else if (angle <= 45 && angle >= -45) {
                    //右
                    direction = GuideType.Right;
                }
            }
            else if (upPos.x - downPos.x < 0) {
                if (angle < -45 && angle >= -90) {
                    //上
                    direction = GuideType.Jump;
                }
                else if (angle >= -45) {
                    //左
                    direction = GuideType.Left;
                }
            }
        }
        else if (upPos.y - downPos.y < -10) {
            // An exactly vertical swipe reads -90 here.
            if (upPos.x - downPos.x >= 0) {
                if (angle >= -90 && angle < -45) {
                    //下
                    direction = GuideType.Roll;
                }
                else if (angle >= -45) {
                    //右
                    direction = GuideType.Right;
                }
            }
            else if (upPos.x - downPos.x < 0) {
                if (angle > 45 && angle <= 90) {
                    //下
                    direction = GuideType.Roll;
                }
                else if (angle <= 45) {
                    //左
                    direction = GuideType.Left;
                }
            }
        }

        // A null direction compares unequal to every guideType, so a tap or a wrong swipe leaves
        // the prompt shown and the game paused.
        if (direction == guideType) {

            MonoSingletonBase<GameData>.Instance.IsPause = false;

            HOTween.Kill(hand);
            GuideObj.SetActive(false);
            switch (guideType) {
                case GuideType.Left:
                    PlayerController.Instance.SetPlayerInput(PlayerController.DirectionInput.Left);
                    if (isFinishNewPlayerGuide) {
                        // The coroutine is started by its name as a string, so renaming
                        // HideNewPlayerGuide breaks this call; only a Left prompt reaches it.
                        StartCoroutine("HideNewPlayerGuide");
                    }
                    break;
                case GuideType.Right: PlayerController.Instance.SetPlayerInput(PlayerController.DirectionInput.Right); break;
                case GuideType.Jump: PlayerController.Instance.SetPlayerInput(PlayerController.DirectionInput.Up); break;
                case GuideType.Roll: PlayerController.Instance.SetPlayerInput(PlayerController.DirectionInput.Down); break;
            }
        }
    }

    IEnumerator HideNewPlayerGuide() {
        // WaitForSeconds runs on scaled time, so this one-second delay follows Time.timeScale.
        yield return new WaitForSeconds(1f);
        //关闭新人引导
        SingletonBase<PlayerData>.Instance.SetNewPlayerToFalse();
        GameBackClickManage.Instance.AndroidBackKeyEnable = true;

        PlayerController.Instance.newPlayerGuideCheck.SetActive(false);
        PlayerController.Instance.isCanTouch = true;
    }
}
