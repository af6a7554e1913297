using System;
using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Daily sign-in, once a day: each sign-in gives the next award of a seven-day round (AwardData id
/// and count), then the main menu's buttons appear.
/// </summary>
public class SigninBox : MonoBehaviour
{
    public static SigninBox Instance;

    public EasyFontTextMesh dayText;
    public EasyFontTextMesh awardText;

    // True once signed in today (PlayerData's LastSignInDate is today).
    [HideInInspector]
    public bool isSignin;

    private static readonly int[,] DayAwards = { { 1001, 200 }, { 1008, 5 }, { 1001, 500 }, { 1007, 1 }, { 1002, 2 }, { 1003, 1 }, { 1002, 5 } };
    private float playTime = 0.3f;
    private Vector3 hidePos = new Vector3(0, 1000, 0);

    /// <summary>
    /// The date as the save keeps it (LastSignInDate, LastActivityNoticeDate).
    /// </summary>
    public static string Today()
    {
        return DateTime.Now.ToString("yyyy-MM-dd");
    }

    void Awake()
    {
        Instance = this;
        isSignin = PlayerData.Instance.GetLastSignInDate() == Today();
    }

    public void Show()
    {
        int day = PlayerData.Instance.GetSignInTimes() % DayAwards.GetLength(0);
        dayText.text = "第" + (day + 1) + "天";
        awardText.text = AwardData.Instance.GetName(DayAwards[day, 0]) + "x" + DayAwards[day, 1];
        transform.localPosition = hidePos;
        gameObject.SetActive(true);
        HOTween.Kill(transform);
        HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", Vector3.zero).Ease(EaseType.EaseOutBack));
    }

    void SigninOnClick()
    {
        if (isSignin)
            return;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
        PlayerData data = PlayerData.Instance;
        int day = data.GetSignInTimes() % DayAwards.GetLength(0);
        data.AddItemNum(AwardData.Instance.GetItemType(DayAwards[day, 0]), DayAwards[day, 1]);
        data.SetSignInTimes(data.GetSignInTimes() + 1);
        data.SetLastSignInDate(Today());
        data.SaveData();
        isSignin = true;

        BlackBGControl.Instance.HideBlackBG(playTime, null);
        HOTween.Kill(transform);
        HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", -hidePos).Ease(EaseType.EaseInBack).OnComplete(HideCall));
        LoadingPage.Instance.ShowMainInterfaceButton();
        if (ActivityNoticeBox.Instance.isNeedToShow)
        {
            UIController.Instance.Show(UIBoxType.ActivityNoticeBox);
        }
    }

    void HideCall()
    {
        gameObject.SetActive(false);
    }
}
