/*
 * Drives the menu scene end to end. Each test opens the menu, writes PlayerData directly, taps
 * handlers by name and asserts on the saved player figures and on box objects. Reopen reloads
 * UIScene so boxes show data written since. GameWorld.Frames and Seconds move the clock so timed
 * steps such as a spin or a scene load can finish. Every test ends by asserting
 * Engine.ScriptErrors is empty, so a script error recorded during any step fails the test even
 * when the figures match.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The host's menu: achievements, the lucky wheel, the shop and the hero upgrade, tapped
/// through their button handlers.
/// </summary>
public class AchievementTests
{
    // The menu built again, as on coming back from a run: its boxes Init at the first frame.
    static void Reopen()
    {
        Application.LoadLevel("UIScene");
        GameWorld.Frames(1);
    }

    /// <summary>
    /// The handler is found by name at run time, so a misspelt name is not caught when the code
    /// compiles.
    /// </summary>
    static void Tap(Component target, string handler)
    {
        target.gameObject.SendMessage(handler);
    }

    static int Coins(PlayerData data)
    {
        return data.GetItemNum(PlayerData.ItemType.Coin);
    }

    /// <summary>
    /// A finished daily task is claimed for 200 coins. It must then be recorded as id 101 and lose
    /// its claim button, and after a reload it must show as claimed without paying again.
    /// </summary>
    [Fact]
    public void AFinishedDailyTaskIsClaimedOnceForItsReward()
    {
        GameWorld.OpenMenu(signedInToday: true);
        PlayerData data = PlayerData.Instance;
        data.SetMeiRiState(0, 5000);   // task 101: 5000 points in one run, 200 coins
        Reopen();
        // Coins are read after the reload, so the checks below measure only what the claim adds.
        int coins = Coins(data);
        Assert.Equal("1", ModelBox.Instance.achieveCountText.text);   // the hero box's badge
        Tap(MainInterfaceControl.Instance, "AchievementOnClick");
        // Row 0 is expected to be task 101, the one finished above.
        AchievementItem row = AchievementBox.Instance.meiriAchievementItemContainer.GetChild(0).GetComponent<AchievementItem>();
        Assert.True(row.colliderObj.activeSelf);

        Tap(row, "GetBtn");
        Assert.Equal(coins + 200, Coins(data));
        Assert.Equal(new[] { 101 }, data.GetMeiRiAlreadyGet());
        Assert.False(row.colliderObj.activeSelf);
        // Closing the box is expected to clear the badge now that no finished task is left
        // unclaimed.
        Tap(AchievementBox.Instance, "CloseOnClick");
        Assert.False(ModelBox.Instance.achieveCountTip.activeSelf);

        // The claim must survive a reload from saved data: the row shows its claimed mark, stays
        // unclickable and coins stay at the same total, so reopening does not pay twice.
        Reopen();
        row = AchievementBox.Instance.meiriAchievementItemContainer.GetChild(0).GetComponent<AchievementItem>();
        Assert.True(row.GetedTran.gameObject.activeSelf);
        Assert.False(row.colliderObj.activeSelf);
        Assert.Equal(coins + 200, Coins(data));
        Assert.Empty(Engine.ScriptErrors);
    }

    /// <summary>
    /// The tier's bonus pays nothing until all three tasks are claimed. Once paid, the player moves
    /// to tier 3, with new ids 301..303 and progress and claims cleared.
    /// </summary>
    [Fact]
    public void ClaimingATiersAllFinishedBonusMakesTheNextTier()
    {
        GameWorld.OpenMenu(signedInToday: true);
        PlayerData data = PlayerData.Instance;
        Assert.Equal(2, data.GetCurTotalAchieveType());
        // Progress for tasks 201..203, in that order, set high enough that all three rows can be
        // claimed below.
        data.SetCurTotalAchievementState(new float[] { 1000, 5000, 50 });
        Reopen();
        Tap(MainInterfaceControl.Instance, "AchievementOnClick");
        AchievementBox box = AchievementBox.Instance;
        Tap(box, "TotalOnClick");
        FinishAllAchievementItem bonus = box.totalWanMeiItemContainer.GetChild(0).GetComponent<FinishAllAchievementItem>();
        Tap(bonus, "GetBtn");
        Assert.Equal(2, data.GetCurTotalAchieveType());   // not before every task is claimed
        // Claims rows 0 to 2, the three tier-2 tasks, one by one.
        for (int i = 0; i < 3; i++)
        {
            Tap(box.totalAchievementItemContainer.GetChild(i), "GetBtn");
        }
        // Counted after the three task claims, so the checks below see only the bonus: 2000 coins
        // and 10 jewels.
        int coins = Coins(data);
        int jewels = data.GetItemNum(PlayerData.ItemType.Jewel);

        Tap(bonus, "GetBtn");
        Assert.Equal(coins + 2000, Coins(data));
        Assert.Equal(jewels + 10, data.GetItemNum(PlayerData.ItemType.Jewel));
        Assert.Equal(3, data.GetCurTotalAchieveType());
        Assert.Equal(new[] { 301, 302, 303 }, data.GetTotalAchievementIds());
        // A new tier starts blank: three zeroed progress slots, no claimed ids (null, not an empty
        // array) and the bonus flag back at 0.
        Assert.Equal(new float[3], data.GetCurTotalAchievementState());
        Assert.Null(data.GetTotalAlreadyGet());
        Assert.Equal(0, data.GetCurTotalAllFinishAwardAlreayGet());
        // One frame lets the open box rebuild its list for the new tier, whose first row must
        // carry the title of 301.
        GameWorld.Frames(1);
        Assert.Equal(3, box.totalAchievementItemContainer.childCount);
        Assert.Equal(AchievementData.Instance.GetTitleName(301),
            box.totalAchievementItemContainer.GetChild(0).GetComponent<AchievementItem>().achievementTitleText.text);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void ARunsFiguresAdvanceTheTasksThatCountThem()
    {
        GameWorld.OpenMenu(signedInToday: true);
        PlayerData data = PlayerData.Instance;
        GameData run = GameData.Instance;
        run.ScoreCount = 3000;
        run.CollectCoin = 120;
        run.RunDistance = 800;
        run.KillLittleCount = 7;
        run.isWin = true;
        AchievementCheckManage.Instance.AddRunFigures();
        // Only score and isWin change for the second run; coins, distance and kills stay as set,
        // so each is added twice. The expected daily state traces this: score keeps the best, 3000
        // not 5000; coins 120 to 240, distance 800 to 1600, kills 7 to 14; only the won run counts
        // as 1.
        run.ScoreCount = 2000;
        run.isWin = false;
        AchievementCheckManage.Instance.AddRunFigures();

        // Daily 101..105: best score, coins, distance, small monsters, levels won.
        Assert.Equal(new float[] { 3000, 240, 1600, 14, 1 }, data.GetMeiRiAchieveState());
        // Tier 2, 201..203: coins, distance, small monsters.
        Assert.Equal(new float[] { 240, 1600, 14 }, data.GetCurTotalAchievementState());
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void TheDailyListIsMadeAgainOnANewDayOnly()
    {
        // On the same day, a reopen keeps daily progress. After the saved date is backdated, the
        // next reopen clears daily progress and claims.
        GameWorld.OpenMenu(signedInToday: true);
        PlayerData data = PlayerData.Instance;
        data.SetMeiRiState(1, 50);
        data.AddMeiRiAlreadyGet(101);
        Reopen();
        Assert.Equal(50, data.GetMeiRiState(1));

        // Backdating the saved daily date makes the next reopen act as on a new day.
        data.SetMeiRiAchieveDate("2000-01-01");
        Reopen();
        Assert.Equal(new float[5], data.GetMeiRiAchieveState());
        Assert.Null(data.GetMeiRiAlreadyGet());
        // The tier is checked to show that the new day resets only the daily tasks.
        Assert.Equal(2, data.GetCurTotalAchieveType());
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void TheWheelRefusesBelowItsPriceAndOtherwiseChargesAndGrantsTheDrawnSlot()
    {
        GameWorld.OpenMenu(signedInToday: true);
        PlayerData data = PlayerData.Instance;
        // One short of the price: 60000 below leaves 10000, so a spin costs 50000.
        data.SetItemNum(PlayerData.ItemType.Score, 49999);
        Tap(MainInterfaceControl.Instance, "TurnplateOnClick");
        NewTurnplateBoxControl wheel = UnityEngine.Object.FindObjectOfType<NewTurnplateBoxControl>();
        Tap(wheel, "TurnplateBtOnClick");
        // A refused spin charges nothing, shows the hint and leaves the button usable.
        Assert.Equal(49999, data.GetItemNum(PlayerData.ItemType.Score));
        Assert.True(wheel.ScoreLessHint.gameObject.activeSelf);
        Assert.True(wheel.StartTurnplateBt.enabled);

        data.SetItemNum(PlayerData.ItemType.Score, 60000);
        int[] before = Items(data);
        // A fixed seed gives the same draw on each run of the test; the slot is still read from
        // the wheel below, not assumed.
        UnityEngine.Random.seed = 5;
        Tap(wheel, "TurnplateBtOnClick");
        Assert.Equal(10000, data.GetItemNum(PlayerData.ItemType.Score));
        Assert.False(wheel.StartTurnplateBt.enabled);
        // Eight seconds of game time let the spin stop and pay out before anything is checked.
        GameWorld.Seconds(8);

        // Eight slots of 45 degrees: the resting angle rounds to the nearest slot and % 8 folds a
        // full turn back to 0. For example, 100 degrees gives 2.22, so slot 2; 350 gives 7.78,
        // which rounds to 8, so slot 0.
        int slot = Mathf.RoundToInt(wheel.TurnplateCircleTran.eulerAngles.z / 45f) % 8;
        int count = TurnplateData.Instance.GetAwardCount(slot);
        int[] after = Items(data);
        int changed = 0;
        // Starts at 1 to skip Score, which the fee already changed; exactly one other item must
        // have risen by the slot's count.
        for (int i = 1; i < after.Length; i++)
        {
            if (after[i] != before[i])
            {
                Assert.Equal(before[i] + count, after[i]);
                changed++;
            }
        }
        Assert.Equal(1, changed);
        Assert.Equal("X" + count, wheel.AwardCount.GetComponent<tk2dTextMesh>().text);
        // Confirming the award is what is expected to enable the spin button again.
        Tap(wheel, "SureAwardBtOnClick");
        Assert.True(wheel.StartTurnplateBt.enabled);
        Assert.Empty(Engine.ScriptErrors);
    }

    static int[] Items(PlayerData data)
    {
        // The order matters: index 0 must stay Score, which the wheel test's loop skips.
        PlayerData.ItemType[] types = { PlayerData.ItemType.Score, PlayerData.ItemType.Coin, PlayerData.ItemType.Jewel,
            PlayerData.ItemType.ProtectShield, PlayerData.ItemType.Aircraft, PlayerData.ItemType.MustKill, PlayerData.ItemType.Magnet };
        return Array.ConvertAll(types, data.GetItemNum);
    }

    /// <summary>
    /// Model 103 shows LV.3; one upgrade must spend 10 of the 15 jewels and make it 104, shown as
    /// LV.4, both as the selected model and in the owned list.
    /// </summary>
    [Fact]
    public void AMenuUpgradeWithEnoughJewelsRaisesTheHerosLevel()
    {
        GameWorld.OpenMenu(signedInToday: true);
        PlayerData data = PlayerData.Instance;
        data.SetModelState(new[] { 103 });
        data.SetSelectedModel(103);
        data.SetItemNum(PlayerData.ItemType.Jewel, 15);   // level 4 costs 10 jewels
        Reopen();
        Tap(MainInterfaceControl.Instance, "XunBaoOnClick");
        UpgradePart part = ModelBox.Instance.upgradePart;

        Tap(part, "UpgradeOnClick");
        Assert.Equal(5, data.GetItemNum(PlayerData.ItemType.Jewel));
        Assert.Equal(104, data.GetSelectedModel());
        Assert.Equal(new[] { 104 }, data.GetModelState());
        Assert.Equal("LV.4", part.origTitle.text);
        Assert.Empty(Engine.ScriptErrors);
    }

    /// <summary>
    /// With 9 jewels, one short of the 10 the upgrade costs, the upgrade opens the gift box
    /// instead. The one-key full-level path then asks to pay, and afterwards jewels, model and LV.3
    /// title are all unchanged.
    /// </summary>
    [Fact]
    public void AMenuUpgradeShortOfJewelsOrUnpaidLeavesTheLevel()
    {
        GameWorld.OpenMenu(signedInToday: true);
        PlayerData data = PlayerData.Instance;
        data.SetModelState(new[] { 103 });
        data.SetSelectedModel(103);
        data.SetItemNum(PlayerData.ItemType.Jewel, 9);
        Reopen();
        Tap(MainInterfaceControl.Instance, "XunBaoOnClick");
        UpgradePart part = ModelBox.Instance.upgradePart;

        Tap(part, "UpgradeOnClick");
        Assert.True(ModelBox.Instance.giftBox.gameObject.activeSelf);   // offers jewels instead
        Tap(part, "UpgradeToFullLevelOnClick");
        Assert.True(part.oneKeyFullLevelBox.gameObject.activeSelf);
        Tap(part, "SecondSureOnClick");   // the billing stand-in answers unpaid
        Assert.Equal(9, data.GetItemNum(PlayerData.ItemType.Jewel));
        Assert.Equal(new[] { 103 }, data.GetModelState());
        Assert.Equal("LV.3", part.origTitle.text);
        Assert.Empty(Engine.ScriptErrors);
    }

    /// <summary>
    /// Outside endless mode, Start opens the level list. In endless mode, 1 strength opens the shop
    /// and 5 strength starts the run.
    /// </summary>
    [Fact]
    public void TheHeroBoxLeadsToTheLevelListOrWithStrengthToAnEndlessRun()
    {
        GameWorld.OpenMenu(signedInToday: true);
        Tap(MainInterfaceControl.Instance, "XunBaoOnClick");
        Tap(ModelBox.Instance, "StartOnClick");
        Assert.Equal(UIBoxType.DuplicateBox, UIController.Instance.curBoxType);

        PlayerData data = PlayerData.Instance;
        data.SetGameMode(PlayerData.GameMode.WuJin.ToString());
        data.SetStrength(1);   // the endless run costs 2
        // Show brings the hero box back, since the first Start left it for the level list.
        UIController.Instance.Show(UIBoxType.ModelBox);
        Tap(ModelBox.Instance, "StartOnClick");
        Assert.Equal(UIBoxType.ShopBox, UIController.Instance.curBoxType);
        data.SetStrength(5);
        Tap(ModelBox.Instance, "StartOnClick");
        // Six seconds let the scene load finish before its name is checked.
        GameWorld.Seconds(6);
        Assert.Equal("PlayGameScene", Application.loadedLevelName);
        // 5 - 2 = 3: the cost is taken once, though Start was tapped twice in endless mode, the
        // first tap refused for want of strength.
        Assert.Equal(3, data.GetStrength());
        Assert.Empty(Engine.ScriptErrors);
    }
}
