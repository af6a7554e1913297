using System.Collections;
using UnityEngine;

/// <summary>
/// The run's prop buttons (taps: MagnetOnClick, ShieldOnClick, MustKillOnClick, the special-event
/// skill buttons too). A tap while running uses one of the player's props; with none left the run
/// pauses and the jewel gift box opens, and a purchase (BuyPropsCallBack) gives the prop asked for.
/// </summary>
public class PlayerUI : MonoBehaviour
{
    public static PlayerUI Instance;

    public PropItemData MagnetItemData;
    public PropItemData ShieldItemData;
    public PropItemData MustKillItemData;
    // Shown only during a special event.
    public PropItemData SpecialEventSkillMagnetItemData;
    public PropItemData SpecialEventSkillMustKillItemData;

    PlayerData.ItemType buyingProp;
    bool isBuying;

    void Awake()
    {
        Instance = this;
        SpecialEventSkillMagnetItemData.gameObject.SetActive(false);
        SpecialEventSkillMustKillItemData.gameObject.SetActive(false);
    }

    void Start()
    {
        ShowNumbers();
    }

    void MagnetOnClick()
    {
        UseProp(PlayerData.ItemType.Magnet);
    }

    void ShieldOnClick()
    {
        UseProp(PlayerData.ItemType.ProtectShield);
    }

    void MustKillOnClick()
    {
        UseProp(PlayerData.ItemType.MustKill);
    }

    void UseProp(PlayerData.ItemType type)
    {
        GameData data = MonoSingletonBase<GameData>.Instance;
        if (!data.isStartRun || data.IsPause || data.IsDead || data.isWin)
        {
            return;
        }
        if (SingletonBase<PlayerData>.Instance.GetItemNum(type) <= 0)
        {
            buyingProp = type;
            isBuying = true;
            data.IsPause = true;
            GameGiftBox.Instance.Show(PlayerData.ItemType.Jewel, true);
            return;
        }
        SingletonBase<PlayerData>.Instance.ReduceItemNum(type, 1);
        TakeEffect(type);
    }

    void TakeEffect(PlayerData.ItemType type)
    {
        PlayerController player = PlayerController.Instance;
        if (type == PlayerData.ItemType.Magnet)
        {
            player.StartMagnetCheck(GameData.MagnetUseTime * MonoSingletonBase<GameData>.Instance.MagnetUseTimeAddPercent);
        }
        else if (type == PlayerData.ItemType.ProtectShield)
        {
            player.ShowProtectShield();
        }
        else
        {
            player.curMustkill = PlayerController.MustKillKind.Skill;
            player.StartMustKillSkill(GameData.MustKillDistance);
            CameraController.Instance.Skill();
        }
        ShowNumbers();
    }

    void ShowNumbers()
    {
        PlayerData data = SingletonBase<PlayerData>.Instance;
        MagnetItemData.SetNumberText(data.GetItemNum(PlayerData.ItemType.Magnet));
        SpecialEventSkillMagnetItemData.SetNumberText(data.GetItemNum(PlayerData.ItemType.Magnet));
        ShieldItemData.SetNumberText(data.GetItemNum(PlayerData.ItemType.ProtectShield));
        MustKillItemData.SetNumberText(data.GetItemNum(PlayerData.ItemType.MustKill));
        SpecialEventSkillMustKillItemData.SetNumberText(data.GetItemNum(PlayerData.ItemType.MustKill));
    }

    /// <summary>
    /// The gift box's purchase: the run goes on with the prop that was asked for.
    /// </summary>
    public void BuyPropsCallBack(string result)
    {
        if (result != "Success")
        {
            return;
        }
        MonoSingletonBase<GameData>.Instance.IsPause = false;
        if (isBuying)
        {
            isBuying = false;
            TakeEffect(buyingProp);
        }
    }

    /// <summary>
    /// The special event's skill buttons, until the event is left.
    /// </summary>
    public void ShowSpecialEventSkill()
    {
        SpecialEventSkillMagnetItemData.gameObject.SetActive(true);
        SpecialEventSkillMustKillItemData.gameObject.SetActive(true);
        ShowNumbers();
        StartCoroutine(HideSpecialEventSkill());
    }

    IEnumerator HideSpecialEventSkill()
    {
        while (MonoSingletonBase<GameData>.Instance.isInSpecialEvent)
        {
            yield return 0;
        }
        SpecialEventSkillMagnetItemData.gameObject.SetActive(false);
        SpecialEventSkillMustKillItemData.gameObject.SetActive(false);
    }
}
