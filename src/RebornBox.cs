using UnityEngine;
using Holoville.HOTween;
using PayBuild;

/// <summary>
/// The revive offer shown when the player's HP reaches 0. A revive is paid through billing
/// (PayTipsType.Reborn); once paid the run goes on with full HP after GameResumeBox's countdown.
/// Closing gives up: the end-of-run screen (ScoreBox) keeps the run's figures. The first death
/// with an upgradable hero brings the upgrade guide, else the revive guide while its flag is set.
/// </summary>
public class RebornBox : MonoBehaviour
{
    public static RebornBox Instance;

    public EasyFontTextMesh HintText;
    public EasyFontTextMesh PayBtText;
    public UpgradeGuide UpgradeGuide;

    void Awake()
    {
        Instance = this;
        UpgradeGuide.gameObject.SetActive(false);
        MonoSingletonBase<GameData>.Instance.PlayerHPEvent += PlayerHPChange;
    }

    void PlayerHPChange(float hp)
    {
        if (hp <= 0f)
        {
            Show();
        }
    }

    void Show()
    {
        GameBackClickManage.Instance.CurShowType = GameBackClickManage.ShowType.RebornBox;
        GameBackClickManage.Instance.PreType = GameBackClickManage.ShowType.Null;
        HintText.text = PayTipsData.Instance.GetContent((int)PayTipsType.Reborn);
        HintText.gameObject.SetActive(true);
        PayBtText.text = PayBtTextData.Instance.GetPayBtText(PayBtTextData.PayBtType.Reborn);
        gameObject.SetActive(true);
        MonoSingletonBase<GameEventLayerController>.Instance.SetEventLayer(GameEventLayerController.EventLayer.Dialog);
        BlackBGControl.Instance.ShowBlackBG(30, 0.4f, 0.5f, EventLayer.UI);
        transform.localScale = Vector3.zero;
        HOTween.To(transform, 0.4f, new TweenParms().Prop("localScale", Vector3.one).Ease(EaseType.EaseOutBack));

        PlayerData data = SingletonBase<PlayerData>.Instance;
        int modelId = data.GetSelectedModel();
        if (data.GetShowUpgradeGuide() && ModelData.Instance.GetLevel(modelId) < ModelData.Instance.GetMaxLevel(modelId))
        {
            UpgradeGuide.Show();
        }
        else if (data.GetShowRebornGuide())
        {
            RebornGuide.Instance.Show();
        }
    }

    void Hide()
    {
        BlackBGControl.Instance.HideBlackBG(0.2f, null);
        RebornGuide.Instance.Hide();
        gameObject.SetActive(false);
    }

    void RebornOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
        PayBuildPayManage.Instance.Pay((int)PayTipsType.Reborn, RebornCallBack);
    }

    // Unpaid leaves the offer open.
    void RebornCallBack(string result)
    {
        if (result.CompareTo("Success") != 0)
        {
            return;
        }
        Hide();
        GameData run = MonoSingletonBase<GameData>.Instance;
        run.IsPause = true;
        run.IsDead = false;
        run.PlayerHP = ModelData.Instance.GetHP(run.selectedModelId);
        GameBackClickManage.Instance.CurShowType = GameBackClickManage.ShowType.Game;
        GameResumeBox.Instance.Show();
    }

    void UpgradeOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        GameModelBox.Instance.Show();
    }

    void CloseOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
        ScoreBox.Instance.gameObject.SetActive(true);
    }
}
