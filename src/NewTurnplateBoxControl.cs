/*
 * Runs a prize wheel dialog in which the player pays 50000 score to spin for one of several
 * weighted awards. Init builds cumulative probabilities from TurnplateData and creates a ring of
 * flashing lights. A click on the spin button checks the score and deducts the price, disables the
 * buttons and starts the wheel tween. When the tween completes, it shows and grants the award. The
 * award confirm button hides the award and re-enables the buttons. The Rolling flag is the state
 * shared by the click handler, the light coroutine and the tween callback.
 */
using UnityEngine;
using Holoville.HOTween;
using System;
using System.Collections;
using System.Collections.Generic;

public class NewTurnplateBoxControl : UIBoxBase
{
    public Transform TurnplateCircleTran;
    public Transform FlashPointTran;
    public Transform AwardListTran;
    public Transform TurnplateAwardTran;
    public Transform AwardCount;
    public BoxCollider CloseBt;
    public BoxCollider StartTurnplateBt;
    public ParticleSystem ZhongJiang;
    public ParticleSystem ShengLi;
    public EasyFontTextMesh ScoreLessHint;
    public tk2dTextMesh CurScoreText;

    private int AwardId;
    private bool flashSpeedUp;
    private bool Rolling;
    /// <summary>
    /// Per-award weights from TurnplateData, read as percentages. AwardIdRandomSum holds their
    /// running totals, which CreateAwardId uses to pick an award.
    /// </summary>
    private int[] AwardIdRandom = new int[12];
    private int[] AwardIdRandomSum = new int[12];
    private int drawPercent;
    private float playTime = 0.4f;
    private Vector3 hidePos = new Vector3(0, 1000, 0);

    //Turnplate
    private float baseAngle = 3600;
    private float rotetaTime = 7f;
    private float ShowFlashPointTime = 0.6f;
    /// <summary>
    /// Each award sector spans 45 degrees, so award N ends at N*45 degrees after the turns.
    /// </summary>
    private float perAwardAngle = 45f;

    private int turnPrice = 50000;
    private bool flashDoubleNum = true;
    private int flashPointCount = 44;
    private UnityEngine.Object flashPointObj;
    private Transform flashPointTempTran;
    private float circleRadius = 194f;
    private Vector3 centerPos = new Vector3(0, 0, 0);

    void OnEnable()
    {
        ShowFlashPoint();
    }

    void Disable()
    {
        StopCoroutine("ShowFlashPointIE");
    }

    public override void Init()
    {
        InitData();
        InitTurnplateTable();
        Rolling = false;
        ScoreLessHint.gameObject.SetActive(false);
    }

    public override void Show()
    {
        ResetPositon();
        CurScoreText.text = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Score).ToString();
        this.gameObject.SetActive(true);
        BlackBGControl.Instance.ShowBlackBG(19, playTime, 0.5f, EventLayer.UI);
        if (QualitySetting.IsHighQuality)
        {
            playTime = 0.5f;
            HOTween.To(this.transform, playTime, new TweenParms().Prop("localPosition", Vector3.zero).Ease(EaseType.EaseOutElastic).OnComplete(ShowCall));
        }
        else
        {
            playTime = 0.3f;
            HOTween.To(this.transform, playTime, new TweenParms().Prop("localPosition", Vector3.zero).Ease(EaseType.EaseInOutBack).OnComplete(ShowCall));
        }
    }

    void ShowCall()
    {

    }

    public override void Hide()
    {
        playTime = 0.3f;
        BlackBGControl.Instance.HideBlackBG(playTime, null);
        UIController.Instance.Hide(UIBoxType.NewTurnplateBox);
        MonoSingletonBase<EventLayerController>.Instance.SetEventLayer(EventLayer.UI);
        // Slides the box out to (0,-1000,0), the opposite side from where Show brings it in, and
        // deactivates it in HideCall.
        HOTween.To(this.transform, playTime, new TweenParms().Prop("localPosition", -hidePos).Ease(EaseType.EaseInOutBack).OnComplete(HideCall));
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    void ResetPositon()
    {
        transform.localPosition = hidePos;
    }

    void HideCall()
    {
        this.gameObject.SetActive(false);
    }

    void InitData()
    {
        CurScoreText.text = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Score).ToString();
        for (int i = TurnplateData.Instance.GetItemCount(), index = 0; index < i; index++)
        {
            AwardIdRandom[index] = TurnplateData.Instance.GetProbability(index);
        }
        // Builds running totals. For weights 10, 20, 30 this gives 10, 30, 60. The inner loop
        // re-adds every earlier weight, so each total assumes the array started at zero.
        AwardIdRandomSum[0] = AwardIdRandom[0];
        for (int index = 1; index < AwardIdRandom.Length; index++)
        {
            for (int k = 0; k <= index; k++)
            {
                AwardIdRandomSum[index] += AwardIdRandom[k];
            }
        }
    }

    void InitTurnplateTable()
    {
        InitFlashPoint();
    }

    void CreateAwardId()
    {
        // Range with integer arguments excludes the upper bound, so 100..10099 divided by 100
        // gives a value from 1 to 100.
        drawPercent = UnityEngine.Random.Range(100, 10100) / 100;
        if (drawPercent > 100)
        {
            drawPercent = 100;
        }
        // Picks the first award whose running total reaches the draw. With totals 10, 30, 60, a
        // draw of 25 fails 10, meets 30 and gives award 1.
        for (int i = 0; i < AwardIdRandom.Length; i++)
        {
            if (drawPercent <= AwardIdRandomSum[i])
            {
                AwardId = i;
                break;
            }
        }
    }

    void ShowFlashPoint()
    {
        StartCoroutine("ShowFlashPointIE");
    }

    void InitFlashPoint()
    {
        if (flashPointObj == null)
        {
            flashPointObj = Resources.Load("UIScene/FlashPoint");
        }
        // Places 44 lights evenly on a circle of radius 194, each 2π/44 radians apart, alternating
        // pink and yellow sprites.
        for (int i = 0; i < flashPointCount; i++)
        {
            flashPointTempTran = (Instantiate(flashPointObj) as GameObject).transform;
            flashPointTempTran.name = "FlashPoint" + i;
            flashPointTempTran.parent = FlashPointTran;
            string s = "";
            if (i % 2 == 0)
            {
                s = "turnplate_light_pink";
            }
            else
            {
                s = "turnplate_light_yellow";
            }
            flashPointTempTran.GetComponent<tk2dSprite>().SetSprite(s);
            flashPointTempTran.localPosition = CalculateAngleToPoint(centerPos, circleRadius, i * Mathf.PI * 2f / flashPointCount);
        }
    }

    IEnumerator ResetFlashTimeManageIE()
    {
        flashSpeedUp = true;
        yield return new WaitForSeconds(5.5f);
        flashSpeedUp = false;
    }

    IEnumerator ShowFlashPointIE()
    {
        Vector3 point0Pos = FlashPointTran.GetChild(0).localPosition;
        for (int i = 0; i < flashPointCount - 1; i++)
        {
            FlashPointTran.GetChild(i).localPosition = FlashPointTran.GetChild(i + 1).localPosition;
        }
        FlashPointTran.GetChild(flashPointCount - 1).localPosition = point0Pos;
        // During a spin, the interval shrinks by 0.065 s per step down to about 0.09 s while
        // speeding up, then grows by 0.035 s per step back toward 0.6 s. When idle it stays at 0.6
        // s.
        if (Rolling)
        {
            if (ShowFlashPointTime > 0.09f && flashSpeedUp)
            {
                ShowFlashPointTime -= 0.065f;
            }
            else if (ShowFlashPointTime < 0.6f && !flashSpeedUp)
            {
                ShowFlashPointTime += 0.035f;
            }
        }
        else
        {
            ShowFlashPointTime = 0.6f;
        }
        yield return new WaitForSeconds(ShowFlashPointTime);
        flashDoubleNum = !flashDoubleNum;
        // Restarts itself by name, which keeps the loop running and lets Disable stop it with the
        // same string.
        ShowFlashPoint();
    }

    Vector3 CalculateAngleToPoint(Vector3 center, float radius, float theta)
    {
        Vector3 point = new Vector3(center.x + radius * Mathf.Cos(theta),
           center.y + radius * Mathf.Sin(theta), 0);
        return point;
    }

    public void TurnplateManage()
    {
        CreateAwardId();
        // For award 3 the target is 3*45 + 3600 = 3735 degrees, that is ten turns plus 135.
        TurnplateAni(AwardId * perAwardAngle + baseAngle);
        StartCoroutine("ResetFlashTimeManageIE");
    }

    public void TurnplateAni(float angle)
    {
        HOTween.To(TurnplateCircleTran, rotetaTime, new TweenParms().Prop("eulerAngles", new Vector3(0, 0, angle)).Ease(EaseType.EaseInOutQuad).OnComplete(TurnplateCall));
    }

    void TurnplateCall()
    {
        Rolling = false;
        // Snaps the angle to its value modulo 360. For 3735 that is 135, so the next spin tweens
        // from a plain angle.
        TurnplateCircleTran.eulerAngles = new Vector3(0, 0, (AwardId * perAwardAngle + baseAngle) % 360);
        DealWithAwardData(AwardId);
    }

    void DealWithAwardData(int awardId)
    {
        this.ShowAward(awardId);
        TurnplateData.Instance.AddAward(awardId);
    }

    void ShowAward(int awardId)
    {
        BlackBGControl.Instance.ShowBlackBG(27, 0.4f, 0.6f, EventLayer.Dialog);
        AudioManger.Instance.PlaySound(AudioManger.SoundName.Blink);
        int awardCount = TurnplateData.Instance.GetAwardCount(awardId);
        string aSpriteName = TurnplateData.Instance.GetSpriteName(awardId);
        // Counts the decimal digits of the award count, so 250 gives 3 and 0 gives 0.
        int bitCount = 0;//位数
        int temp_i = awardCount;
        while (temp_i > 0)
        {
            temp_i = temp_i / 10;
            bitCount++;
        }
        AwardCount.GetComponent<tk2dTextMesh>().text = "X" + awardCount;
        TurnplateAwardTran.GetComponent<tk2dSprite>().SetSprite(aSpriteName);

        // The award icon starts above centre at 0.4 scale and tweens to the centre at full size.
        TurnplateAwardTran.localPosition = new Vector3(0, 130, 0);
        TurnplateAwardTran.localScale = new Vector3(0.4f, 0.4f, 0.4f);

        ShengLi.gameObject.SetActive(true);
        ZhongJiang.gameObject.SetActive(true);
        TurnplateAwardTran.gameObject.SetActive(true);
        HOTween.To(TurnplateAwardTran, 0.4f, new TweenParms().Prop("localPosition", new Vector3(0, 0, 0)).Ease(EaseType.EaseInBack));
        HOTween.To(TurnplateAwardTran, 0.4f, new TweenParms().Prop("localScale", new Vector3(1, 1, 1)));
    }

    void HideAward()
    {
        BlackBGControl.Instance.ShowBlackBG(19, 0.4f, 0.5f, EventLayer.UI);
        TurnplateAwardTran.gameObject.SetActive(false);
        ShengLi.gameObject.SetActive(false);
        ZhongJiang.gameObject.SetActive(false);
    }

    void SetButtonEnable()
    {
        CloseBt.enabled = true;
        StartTurnplateBt.enabled = true;
        PublicSceneObject.IsReceiveAndroidBackKeyEvent = true;
    }

    void SetButtonDisable()
    {
        CloseBt.enabled = false;
        StartTurnplateBt.enabled = false;
        PublicSceneObject.IsReceiveAndroidBackKeyEvent = false;
    }

    #region Button EventHandle

    void CloseBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }

    void TurnplateBtOnClick()
    {
        // A second spin is refused until TurnplateCall clears Rolling.
        if (Rolling)
        {
            AudioManger.Instance.PlaySound(AudioManger.SoundName.ClickError);
            Debug.Log("Rolling....");
            return;
        }
        int targetScore = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Score);
        if (targetScore < turnPrice)
        {
            AudioManger.Instance.PlaySound(AudioManger.SoundName.ClickError);
            Debug.Log("Score: " + targetScore);
            // Stopping before starting restarts the hint, so repeated clicks with too little score
            // each replay it from the start.
            StopCoroutine("SocreLessHintIE");
            StartCoroutine("SocreLessHintIE");
            return;
        }
        else
        {
            targetScore -= turnPrice;
            SingletonBase<PlayerData>.Instance.SetItemNum(PlayerData.ItemType.Score, targetScore);
        }
        Rolling = true;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        CurScoreText.text = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Score).ToString();
        // The buttons and the Android back key stay off until SureAwardBtOnClick, not only until
        // the wheel stops.
        SetButtonDisable();
        TurnplateManage();
    }

    IEnumerator SocreLessHintIE()
    {
        ScoreLessHint.transform.localPosition = new Vector3(10, 10, 0);
        ScoreLessHint.gameObject.SetActive(true);
        // Kills any running move on the hint so a restarted hint does not fight the earlier tween.
        HOTween.Kill(ScoreLessHint.transform);
        HOTween.To(ScoreLessHint.transform, 0.3f, new TweenParms().Prop("localPosition", new Vector3(10, 100, 0)));
        yield return new WaitForSeconds(1f);
        ScoreLessHint.gameObject.SetActive(false);
    }

    void SureAwardBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
        HideAward();
        SetButtonEnable();
    }

    #endregion
}
