using System;
using UnityEngine;

public class PlayerUI : MonoBehaviour
{
    public static PlayerUI Instance;

    public PropItemData MagnetItemData;
    public PropItemData ShieldItemData;
    public PropItemData MustKillItemData;
    public PropItemData SpecialEventSkillMagnetItemData;
    public PropItemData SpecialEventSkillMustKillItemData;

    public void BuyPropsCallBack(string result)
    {
        throw new NotImplementedException("part D");
    }

    public void ShowSpecialEventSkill()
    {
        throw new NotImplementedException("part D");
    }
}
