using System;
using UnityEngine;

public class GameBackClickManage : MonoBehaviour
{
    public static GameBackClickManage Instance;

    public enum ShowType
    {
        Null,
        Game,
        PauseBox,
        GameQuitBox,
        GamePayBox,
        GameGiftBox,
        ModelBox,
        ShopBox,
        OneKeyFullLevelBox,
        RebornBox,
    }

    public bool AndroidBackKeyEnable;
    public ShowType CurShowType;
    public ShowType PreType;
}
