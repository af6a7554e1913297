using UnityEngine;

/// <summary>
/// The Android back key in the game scene: while AndroidBackKeyEnable, it closes (or steps back
/// from) the box CurShowType names; during the run it opens the pause box. The boxes keep
/// CurShowType and PreType up to date as they open and close.
/// </summary>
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

    void Awake()
    {
        Instance = this;
        CurShowType = ShowType.Game;
        // A new player's first run gets the key once the tutorial ends (NewPlayerGuide).
        AndroidBackKeyEnable = !SingletonBase<PlayerData>.Instance.GetNewPlayerState();
    }

    void Update()
    {
        if (AndroidBackKeyEnable && Input.GetKeyDown(KeyCode.Escape))
        {
            Back();
        }
    }

    void Back()
    {
        switch (CurShowType)
        {
            case ShowType.Game:
                GameData data = MonoSingletonBase<GameData>.Instance;
                if (data.isStartRun && !data.isWin && !data.IsDead)
                    PauseBox.Instance.Show();
                break;
            case ShowType.PauseBox:
                PauseBox.Instance.SendMessage("ResumeOnClick");
                break;
            case ShowType.GameQuitBox:
                PauseBox.Instance.HideQuitGameBox();
                break;
            case ShowType.GamePayBox:
                GamePayBox.Instance.BackOnClick();
                break;
            case ShowType.GameGiftBox:
                GameGiftBox.Instance.BackOnClick();
                break;
            case ShowType.ModelBox:
                // The money bar's back button closes the hero box with it.
                GameMoneyBox.Instance.BackOnClick();
                break;
            case ShowType.ShopBox:
                GameShopBox.Instance.BackOnClick();
                break;
            case ShowType.OneKeyFullLevelBox:
                GameOneKeyFullLevelBox.Instance.HideSecondSure();
                break;
            case ShowType.RebornBox:
                RebornBox.Instance.SendMessage("CloseOnClick");
                break;
        }
    }
}
