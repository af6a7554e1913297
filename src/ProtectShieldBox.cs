using UnityEngine;

/// <summary>
/// The level's shield gift (NewHuDunGift): the run pauses while it is open; buying it (GetOnClick)
/// gives ShieldCount shields and marks the level's gift as taken; CloseOnClick goes back to the run.
/// </summary>
public class ProtectShieldBox : MonoBehaviour
{
    public static ProtectShieldBox Instance;

    const int ShieldCount = 3;

    public EasyFontTextMesh PayBtText;

    void Awake()
    {
        Instance = this;
    }

    public void Show()
    {
        MonoSingletonBase<GameData>.Instance.IsPause = true;
        PayBtText.text = PayBtTextData.Instance.GetPayBtText(PayBtTextData.PayBtType.ProtectShield);
        gameObject.SetActive(true);
    }

    void GetOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        PayBuild.PayBuildPayManage.Instance.Pay((int)PayTipsType.ProtectShield, PayCallBack);
    }

    void PayCallBack(string result)
    {
        if (result != "Success")
        {
            return;
        }
        PlayerData data = SingletonBase<PlayerData>.Instance;
        data.SetEveryLevelLiBaoSate(true);
        data.AddItemNum(PlayerData.ItemType.ProtectShield, ShieldCount);
        PlayerUI.Instance.ShieldItemData.SetNumberText(data.GetItemNum(PlayerData.ItemType.ProtectShield));
        Hide();
    }

    void CloseOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }

    void Hide()
    {
        gameObject.SetActive(false);
        MonoSingletonBase<GameData>.Instance.IsPause = false;
    }
}
