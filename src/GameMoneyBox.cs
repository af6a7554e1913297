/*
 * Shows the coin and jewel totals in a bar that slides into place, and animates the numbers when
 * the totals change. Show stores a back callback. BackOnClick runs that callback, plays a click
 * sound and hides the bar, and Hide clears the callback. While enabled, the bar listens to
 * PlayerData's coin and jewel events. The change handlers tween a public number field from the
 * value shown to the new total, and each update writes the number back into its text.
 */
using UnityEngine;
using Holoville.HOTween;

public class GameMoneyBox : MonoBehaviour
{
    BackOnClickHandler BackOnClickEvent;
    public static GameMoneyBox Instance;
    public EasyFontTextMesh goldenCount;
    public EasyFontTextMesh jewelCount;
     /// <summary>
     /// Hide also uses this as the black background's duration, so it keeps the value from the last
     /// Show.
     /// </summary>
     float playTime = 0.3f;
    [HideInInspector]
    public int goldenNum;
    [HideInInspector]
    public int jewelNum;
    public delegate void BackOnClickHandler();
    public void Init()
    {
        Instance = this;
    }

    public void Show(BackOnClickHandler backOnClick)
    {
        BackOnClickEvent = backOnClick;
        gameObject.SetActive(true);
        // The bar starts 120 units above its resting place.
        transform.localPosition = new Vector3(0, 120, 0);
        if (QualitySetting.IsHighQuality)
        {
            playTime = 0.5f;
            HOTween.To(transform, playTime, new TweenParms()
        .Prop("localPosition", Vector3.zero)
        .UpdateType(UpdateType.TimeScaleIndependentUpdate)
        .Ease(EaseType.EaseOutElastic));
        }
        else
        {
            playTime = 0.3f;
            HOTween.To(transform, playTime, new TweenParms()
        .Prop("localPosition", Vector3.zero)
        .UpdateType(UpdateType.TimeScaleIndependentUpdate));
        }
    }

    public void Hide()
    {
        BackOnClickEvent = null;
        BlackBGControl.Instance.ShowBlackBG(30, playTime, 0.5f, EventLayer.UI);
        gameObject.SetActive(false);
    }


    public void BackOnClick()
    {
        // The callback runs before Hide clears it; for the model box it closes that panel as well.
        if (BackOnClickEvent != null)
        {
            BackOnClickEvent();
        }
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    void AddGoldenOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // When the gift pay type is set, the gift box for that item opens; otherwise the shop
        // opens.
        if (SingletonBase<PlayerData>.Instance.GetGiftPayType())
            GameGiftBox.Instance.Show(PlayerData.ItemType.Coin, false);
        else
            GameShopBox.Instance.Show();
    }

    void AddJewelOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        if (SingletonBase<PlayerData>.Instance.GetGiftPayType())
            GameGiftBox.Instance.Show(PlayerData.ItemType.Jewel, false);
        else
            GameShopBox.Instance.Show();
    }

    void OnEnable()
    {
        // Changes while disabled are not heard, so the current totals are read again here.
        goldenCount.text = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Coin).ToString();
        jewelCount.text = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString();

        SingletonBase<PlayerData>.Instance.CoinChangeEvent += ChangeGolden;
        SingletonBase<PlayerData>.Instance.JewelChangeEvent += ChangeJewel;
    }

    void OnDisable()
    {
        SingletonBase<PlayerData>.Instance.CoinChangeEvent -= ChangeGolden;
        SingletonBase<PlayerData>.Instance.JewelChangeEvent -= ChangeJewel;
    }

    void ChangeGolden(int golden)
    {
        // The start value comes from the displayed text. With 100 shown and a new total of 160,
        // the count runs from 100 to 160 in one second.
        goldenNum = int.Parse(goldenCount.text);
        // An unchanged total starts no tween.
        if (goldenNum == golden)
            return;
        // Unlike the slide tweens, no time-scale-independent update is set here.
        HOTween.To(this, 1, new TweenParms()
            .Prop("goldenNum", golden)
            .OnUpdate(ChangeGoldenAnim));
    }

    void ChangeGoldenAnim()
    {
        goldenCount.text = goldenNum.ToString();
    }

    void ChangeJewel(int jewel)
    {
        jewelNum = int.Parse(jewelCount.text);
        if (jewelNum == jewel)
            return;
        HOTween.To(this, 1, new TweenParms()
            .Prop("jewelNum", jewel)
            .OnUpdate(ChangeJewelAnim));
    }

    void ChangeJewelAnim()
    {
        jewelCount.text = jewelNum.ToString();
    }
}
