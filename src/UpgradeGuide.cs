/*
 * Runs a tutorial that walks the player through an upgrade. Show is followed by UpgradeOnClick,
 * then SecondUpgradeOnClick, then BackOnClick. Each step enables one button and moves a pointing
 * hand and its particle effect next to it. It then rebuilds the looping hand tween held in
 * myQuence. The Android back key is disabled from Show until BackOnClick.
 */
using UnityEngine;
using Holoville.HOTween;

public class UpgradeGuide : MonoBehaviour
{

    public GameObject UpgradeBtn;
    public GameObject SecondUpgradeBtn;
    public GameObject BackBtn;
    public Transform Hand;
    public Transform HandPS;

    /// <summary>
    /// The hand animation currently playing. Each later step kills it before building a new one, so
    /// only one sequence drives the hand.
    /// </summary>
    Sequence myQuence;

    public void Show()
    {
        RebornBox.Instance.HintText.gameObject.SetActive(false);
        GameBackClickManage.Instance.AndroidBackKeyEnable = false;
        BlackBGControl.Instance.ShowBlackBG(80, 0f, 0.8f, EventLayer.UI);
        GameEventLayerController.Instance.SetEventLayer(GameEventLayerController.EventLayer.GuideLayer);
        gameObject.SetActive(true);
        UpgradeBtn.SetActive(true);
        SecondUpgradeBtn.SetActive(false);
        BackBtn.SetActive(false);
        Hand.localPosition = new Vector3(33, -115, 0);
        HandPS.localPosition = new Vector3(0, -80, 0);
        // 300 yoyo loops of 0.5 seconds each bounce the hand between its start and target
        // positions for about 150 seconds.
        myQuence = new Sequence(new SequenceParms().Loops(300, LoopType.Yoyo));
        myQuence.Append(HOTween.To(Hand, 0.5f, new TweenParms()
            .Prop("localPosition", new Vector3(54, -139, 0))
            ));
        myQuence.Play();
    }

    void UpgradeOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        GameModelBox.Instance.Show();
        UpgradeBtn.SetActive(false);
        SecondUpgradeBtn.SetActive(true);
        BackBtn.SetActive(false);
        // Killing the old sequence first stops it from fighting the new one over the hand's
        // localPosition.
        HOTween.Kill(myQuence);
        Hand.localPosition = new Vector3(-83, -110, 0);
        HandPS.localPosition = new Vector3(-115, -75, 0);
        myQuence = new Sequence(new SequenceParms().Loops(300, LoopType.Yoyo));
        myQuence.Append(HOTween.To(Hand, 0.5f, new TweenParms()
            .Prop("localPosition", new Vector3(-50, -160, 0))
            ));
        myQuence.Play();
        // From this step on, the dark background and guide event layer use the ThirdDialog layer
        // instead of the UI layer used in Show.
        BlackBGControl.Instance.ShowBlackBG(80, 0f, 0.8f, EventLayer.ThirdDialog);
        GameEventLayerController.Instance.SetEventLayer(GameEventLayerController.EventLayer.GuideLayer);
    }

    void SecondUpgradeOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // The guide is marked as done at this step, before the upgrade itself is applied.
        PlayerData.Instance.SetShowUpgradeGuide(false);
        GameUpgradePart.Instance.UpgradeModel();
        UpgradeBtn.SetActive(false);
        SecondUpgradeBtn.SetActive(false);
        BackBtn.SetActive(true);
        HOTween.Kill(myQuence);
        Hand.localPosition = new Vector3(-155, 320, 0);
        HandPS.localPosition = new Vector3(-185, 355, 0);
        myQuence = new Sequence(new SequenceParms().Loops(300, LoopType.Yoyo));
        myQuence.Append(HOTween.To(Hand, 0.5f, new TweenParms()
            .Prop("localPosition", new Vector3(-126,230,0))
            ));
        myQuence.Play();
        BlackBGControl.Instance.ShowBlackBG(80, 0f, 0.8f, EventLayer.ThirdDialog);
        GameEventLayerController.Instance.SetEventLayer(GameEventLayerController.EventLayer.GuideLayer);
    }

    void BackOnClick()
    {
        GameBackClickManage.Instance.AndroidBackKeyEnable = true;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        GameMoneyBox.Instance.BackOnClick();
        this.gameObject.SetActive(false);
        // Chains straight into the reborn guide when that guide is still flagged to show.
        if (PlayerData.Instance.GetShowRebornGuide())
        {
            RebornGuide.Instance.Show();
        }
    }
}
