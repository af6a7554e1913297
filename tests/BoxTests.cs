/*
 * Drives a returning player's level-1 run and works its boxes as a player would, each test on a
 * fresh save from GameWorld.StartRun. Back and Tap each step one frame after the key press or
 * handler call, so the game reacts before the checks. The three properties tell which box is on
 * top. Purchases are answered through PayBuildPayManage.Instance.AnswerForTest, which a finally
 * block sets back to null so no later tap is paid. Each test ends with Engine.ScriptErrors empty.
 */
using PayBuild;
using UnityEngine;
using Xunit;

/// <summary>
/// The run's boxes: pause and resume, the back key, the hero upgrade, purchases and the level gift.
/// </summary>
public class BoxTests
{
    static GameBackClickManage.ShowType Shown { get { return GameBackClickManage.Instance.CurShowType; } }
    static int Coins { get { return PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin); } }
    static GameEventLayerController.EventLayer Clicked { get { return GameEventLayerController.Instance.CurEventLayer; } }

    static void Back()
    {
        Input.PressKey(KeyCode.Escape);
        GameWorld.Frames(1);
    }

    /// <summary>
    /// SendMessage calls the named method on every script of the handler's game object, as a button
    /// tap would.
    /// </summary>
    static void Tap(Component handler, string method)
    {
        handler.SendMessage(method);
        GameWorld.Frames(1);
    }

    [Fact]
    public void PausingStopsTheRunAndTheCountdownResumesIt()
    {
        GameWorld.StartRun(1);
        GameData data = GameData.Instance;
        Back();
        Assert.True(data.IsPause);
        Assert.Equal(GameBackClickManage.ShowType.PauseBox, Shown);
        Assert.Equal(GameEventLayerController.EventLayer.Dialog, Clicked);
        float distance = data.RunDistance;
        GameWorld.Seconds(1);
        // An unchanged distance after a second shows the run is frozen.
        Assert.Equal(distance, data.RunDistance);
        PauseBox box = PauseBox.Instance;
        // Distance is shown cut to a whole number, so 12.7 reads "12".
        Assert.Equal(((int)distance).ToString(), box.distanceCount.text);
        Assert.Equal("X1", box.ProtectCount.text);
        // The result includes hpFront's own Transform, so one is taken off to count its three
        // children.
        Assert.Equal(3, box.hpFront.GetComponentsInChildren<Transform>().Length - 1);
        Assert.Equal("4", box.updateNote.text);

        // Resuming starts a countdown: two seconds in, the box is gone but the distance is
        // unchanged, and the run is live again by the third second.
        Tap(box, "ResumeOnClick");
        GameWorld.Seconds(2);
        Assert.False(box.gameObject.activeSelf);
        Assert.True(GameResumeBox.Instance.NumberText.gameObject.activeSelf);
        Assert.Equal(distance, data.RunDistance);
        GameWorld.Seconds(1);
        Assert.False(data.IsPause);
        Assert.Equal(GameBackClickManage.ShowType.Game, Shown);
        Assert.Equal(GameEventLayerController.EventLayer.UI, Clicked);
        // Layer 5 alone, Unity's built-in UI layer, is left in the UI camera's raycast mask.
        Assert.Equal(1 << 5, GameEventLayerController.Instance.UICamera.raycastLayerMask);
        GameWorld.Seconds(1);
        Assert.True(data.RunDistance > distance + 5);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void TheHudPauseButtonPausesAndTheBoxsButtonsWorkAfterACancelledQuit()
    {
        GameWorld.StartRun(1);
        Transform button = UIManager.Instance.transform.Find("PauseBtn");
        PauseBox box = UIManager.Instance.transform.Find("PauseBox").GetComponent<PauseBox>();
        Tap(button, "PauseOnClick");
        Assert.True(GameData.Instance.IsPause);
        Assert.True(box.gameObject.activeSelf);

        // The restart button opens the quit box over the pause box; after cancelling it and
        // resuming, a second pause must find all three button colliders on again.
        Tap(box, "RestartOnClick");
        Tap(box, "CancleBtOnClick");
        GameWorld.Seconds(4);
        Assert.False(GameData.Instance.IsPause);
        Tap(button, "PauseOnClick");
        Assert.True(box.gameObject.activeSelf);
        Assert.True(box.SureBtnCollider.enabled && box.CancelBtnCollider.enabled && box.UpgradeBtnCollider.enabled);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void ReturningToTheAppPausesOnlyALiveRunBehindTheCountdown()
    {
        GameWorld.StartRun(1);
        // Leaving and returning during a live run pauses it behind a countdown, with the back key
        // off until the run resumes.
        Engine.ApplicationPause(true);
        Engine.ApplicationPause(false);
        Assert.True(GameData.Instance.IsPause);
        Assert.False(GameBackClickManage.Instance.AndroidBackKeyEnable);
        GameWorld.Seconds(3);
        Assert.False(GameData.Instance.IsPause);

        // Paused already: the pause box stays, with no countdown behind it.
        Back();
        // Already paused, the return leaves the back key enabled.
        Engine.ApplicationPause(false);
        GameWorld.Seconds(3);
        Assert.True(GameData.Instance.IsPause);
        Assert.True(GameBackClickManage.Instance.AndroidBackKeyEnable);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void TheBackKeyClosesTheBoxOnTop()
    {
        GameWorld.StartRun(1);
        Back();
        // The quit box over the pause box turns off the pause box's collider, so taps reach only
        // the top box.
        Tap(PauseBox.Instance, "RestartOnClick");
        Assert.Equal(GameBackClickManage.ShowType.GameQuitBox, Shown);
        Assert.False(PauseBox.Instance.SureBtnCollider.enabled);

        // Each back press closes only the top box; the second one resumes the run and hides the
        // pause box within a second.
        Back();
        Assert.Equal(GameBackClickManage.ShowType.PauseBox, Shown);
        Assert.True(PauseBox.Instance.SureBtnCollider.enabled);
        Back();
        GameWorld.Seconds(1);
        Assert.False(PauseBox.Instance.gameObject.activeSelf);
        // Keys pressed during the countdown are ignored.
        Back();
        GameWorld.Seconds(3);
        Assert.False(GameData.Instance.IsPause);
        Assert.Equal(GameBackClickManage.ShowType.Game, Shown);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void UpgradeTakesTheCoinsOrOpensTheGiftBoxTakingNothing()
    {
        GameWorld.StartRun(1);
        Back();
        Tap(PauseBox.Instance, "UpgradeOnClick");
        Assert.Equal(GameBackClickManage.ShowType.ModelBox, Shown);
        GameUpgradePart part = GameModelBox.Instance.upgradePart;

        // Level 2 costs 1000 coins; a new save holds 500.
        Tap(part, "UpgradeOnClick");
        // Short of coins, the tap opens the gift box instead and takes nothing.
        Assert.True(GameGiftBox.Instance.gameObject.activeSelf);
        Assert.Equal(500, Coins);
        Assert.Equal(101, PlayerData.Instance.GetSelectedModel());
        Back();
        GameWorld.Seconds(1);
        Assert.False(GameGiftBox.Instance.gameObject.activeSelf);
        Assert.Equal(GameBackClickManage.ShowType.ModelBox, Shown);
        Assert.Equal(GameEventLayerController.EventLayer.ThirdDialog, Clicked);

        // 500 + 1000 = 1500, less the 1000 for level 2, leaves 500; the save and the run both
        // select model 102, and updateNote drops from 4 to 3.
        PlayerData.Instance.AddItemNum(PlayerData.ItemType.Coin, 1000);
        Tap(part, "UpgradeOnClick");
        Assert.Equal(500, Coins);
        Assert.Equal(102, PlayerData.Instance.GetSelectedModel());
        Assert.Equal(102, GameData.Instance.selectedModelId);
        Assert.Equal("LV.3", part.upgradeTitle.text);
        Assert.Equal("3", PauseBox.Instance.updateNote.text);

        // Level 3 costs 2000 coins, level 4 the 10 jewels held.
        PlayerData.Instance.AddItemNum(PlayerData.ItemType.Coin, 2000);
        // 500 + 2000 pays for level 3 and leaves 500; the second tap spends the 10 jewels for
        // level 4, giving model 104.
        Tap(part, "UpgradeOnClick");
        Tap(part, "UpgradeOnClick");
        Assert.Equal(0, PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel));
        Assert.Equal(104, PlayerData.Instance.GetSelectedModel());

        // One back press closes the model box and the money box shown with it.
        Back();
        Assert.False(GameModelBox.Instance.gameObject.activeSelf);
        Assert.False(GameMoneyBox.Instance.gameObject.activeSelf);
        Assert.Equal(GameBackClickManage.ShowType.PauseBox, Shown);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void PurchasesGrantNothingUnpaidAndTheirPackWhenPaid()
    {
        GameWorld.StartRun(1);
        Back();
        Tap(PauseBox.Instance, "UpgradeOnClick");
        GameUpgradePart part = GameModelBox.Instance.upgradePart;
        Tap(GameMoneyBox.Instance, "AddGoldenOnClick");
        Assert.Equal(GameBackClickManage.ShowType.ShopBox, Shown);
        ShopItem pack = GameShopBox.Instance.ItemContainerTran.Find("Item3").GetComponent<ShopItem>();
        Tap(pack, "BuyOnClick");
        Assert.True(pack.SureBoxScr.gameObject.activeSelf);
        // With 500 coins the upgrade opens the gift box; the full-level button then opens its own
        // box.
        Tap(part, "UpgradeOnClick");
        Tap(part, "UpgradeToFullLevelOnClick");
        Assert.Equal(GameBackClickManage.ShowType.OneKeyFullLevelBox, Shown);

        // The shop's pack of 5000 + 500 coins, the 5000-coin gift and the full level, unpaid then paid.
        for (int paid = 0; paid < 2; paid++)
        {
            // A null answer leaves a purchase unpaid and "Success" pays it; the unpaid pass runs
            // first.
            PayBuildPayManage.Instance.AnswerForTest = paid == 1 ? "Success" : null;
            try
            {
                Tap(pack, "SureBuyOnClick");
                Tap(GameGiftBox.Instance, "GetOnClick");
                Tap(part, "SecondSureOnClick");
            }
            finally
            {
                PayBuildPayManage.Instance.AnswerForTest = null;
            }
            // Paid: 500 + 5500 from the pack + 5000 from the gift = 11000, and the full level
            // selects model 105.
            Assert.Equal(paid == 1 ? 11000 : 500, Coins);
            Assert.Equal(paid == 1 ? 105 : 101, PlayerData.Instance.GetSelectedModel());
        }
        GameWorld.Seconds(1);
        Assert.False(pack.SureBoxScr.gameObject.activeSelf);
        Assert.False(GameGiftBox.Instance.gameObject.activeSelf);
        Assert.False(GameOneKeyFullLevelBox.Instance.gameObject.activeSelf);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void LevelTwosFreeGiftOnItsRoadGrantsItsItemsAndIsKeptAtLevelTwosPlace()
    {
        // Level 1's run gives it its place in the gift lists; level 2 lays its gift in its third group.
        GameWorld.StartRun(1);
        PlayerData.Instance.SetSelectedLevel(2);
        GameWorld.EnterRun();
        int shields = PlayerData.Instance.GetItemNum(PlayerData.ItemType.ProtectShield);
        GamePayBox box = GamePayBox.Instance;
        // Dodges for at most 60 seconds until the discount gift box comes up.
        GameWorld.RunDodging(() => box.DiscountGiftBox.activeSelf, 60);
        Assert.True(box.DiscountGiftBox.activeSelf);
        Assert.Equal("立即领取", box.PayBtText.text);
        Assert.All(CreateItemGroupManage.Instance.GetComponentsInChildren<NewHuDunGift>(true), gift => Assert.False(gift.gameObject.activeSelf));

        // Taking the gift adds one shield and sets both level 2's KuiZeng state and the LiBao
        // state to 1.
        Tap(box, "GetDiscountGfitOnClick");
        Assert.Equal(shields + 1, PlayerData.Instance.GetItemNum(PlayerData.ItemType.ProtectShield));
        Assert.Equal(1, PlayerData.Instance.GetLevelKuiZengState(2));
        Assert.Equal(1, PlayerData.Instance.GetEveryLevelLiBaoSate());
        GameWorld.Seconds(2);
        Assert.False(box.DiscountGiftBox.activeSelf);
        Assert.False(GameData.Instance.IsPause);
        Assert.Equal(GameBackClickManage.ShowType.Game, Shown);
        // The LiBao state that is read follows the selected level: with level 1 selected it reads
        // 0.
        PlayerData.Instance.SetSelectedLevel(1);
        Assert.Equal(0, PlayerData.Instance.GetEveryLevelLiBaoSate());

        // The next run of level 2 lays its gift hidden.
        PlayerData.Instance.SetSelectedLevel(2);
        GameWorld.EnterRun();
        // The true argument makes the search find gifts that are laid but hidden.
        GameWorld.RunDodging(() => CreateItemGroupManage.Instance.GetComponentInChildren<NewGuangZhiKuiZengGift>(true) != null, 40);
        NewGuangZhiKuiZengGift[] gifts = CreateItemGroupManage.Instance.GetComponentsInChildren<NewGuangZhiKuiZengGift>(true);
        Assert.NotEmpty(gifts);
        Assert.All(gifts, gift => Assert.False(gift.gameObject.activeSelf));
        Assert.Empty(Engine.ScriptErrors);
    }
}
