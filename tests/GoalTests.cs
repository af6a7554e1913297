/*
 * Plays level runs and the endless mode through GameWorld and sets GameData's figures directly,
 * such as coins, time used or distance. It then steps frames so the goal panel, the win and the
 * score box react. Results are read back through Saved, which drops the PlayerData singleton so
 * the next read loads the save. Payment is answered through AnswerForTest, set back to null in a
 * finally block. Each test ends with Engine.ScriptErrors empty.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using PathologicalGames;
using PayBuild;
using UnityEngine;
using Xunit;

/// <summary>
/// Level goals and the end of a run: the goal panel's stars and the win, the time limit, the star
/// awards, the kill goal's arrows, the half goal, death with the revive offer and its guides, the
/// endless mode; the results kept in the save.
/// </summary>
public class GoalTests
{
    /// <summary>
    /// A star counts as reached on the goal panel while its Icon child under TargetTran is active.
    /// </summary>
    static bool StarIcon(int star) => MissionState.Instance.TargetTran.Find("Star" + star + "/Icon").gameObject.activeSelf;

    static int Coins => PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin);

    // The save as the next launch reads it.
    static PlayerData Saved()
    {
        GameWorld.ForgetSingleton<PlayerData>();
        return PlayerData.Instance;
    }

    // How many handlers the run's figures have, the HUD's among them.
    static int Handlers(GameData data)
    {
        int count = 0;
        foreach (string name in new[] { "PlayerHPEvent", "PlayerEnergyEvent", "RunDistanceEvent", "ScoreCountEvent" })
        {
            // The four events are private fields read by reflection; each delegate's invocation
            // list gives its handler count, and an unset event counts as zero.
            var handler = (Delegate)typeof(GameData).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(data);
            count += handler == null ? 0 : handler.GetInvocationList().Length;
        }
        return count;
    }

    [Fact]
    public void GoalStepsGiveStarsOneByOneAndTheThirdWinsAndSavesTheLevel()
    {
        GameWorld.StartRun(1);   // collect coins: 30, 60, 100
        GameData data = GameData.Instance;
        MissionState goal = MissionState.Instance;
        int coins = Coins;
        Assert.False(ShowMission.Instance.NanduJianban.gameObject.activeSelf);

        // Coins are set directly and one frame lets the goal panel catch up: 30 reaches the first
        // step, 99 the second, and the count shows "X99".
        data.CollectCoin = 30;
        GameWorld.Frames(1);
        Assert.Equal(1, goal.MissionAlreadyGet);
        Assert.True(StarIcon(1));
        Assert.False(StarIcon(2));
        data.CollectCoin = 99;
        GameWorld.Frames(1);
        Assert.Equal(2, goal.MissionAlreadyGet);
        Assert.Equal("X99", goal.CurMissionCount.text);
        // Setting PreFly before the third step holds back the win even though three steps are
        // reached.
        data.CurPlayerState = PlayerState.PreFly;
        data.CollectCoin = 100;
        GameWorld.Frames(1);
        Assert.Equal(3, goal.MissionAlreadyGet);
        Assert.False(data.isWin);

        // The win waits out the flight, PreFly then Fly, until the player is back to normal.
        GameWorld.Seconds(1);
        data.CurPlayerState = PlayerState.Fly;
        Assert.False(data.isWin);
        data.CurPlayerState = PlayerState.Normal;
        // The win comes on the assignment of Normal itself, with no frame stepped, and both
        // cameras take it.
        Assert.True(data.isWin);
        Assert.True(CameraController.Instance.isWin && CameraFollow.Instance.isWin);
        float z = PlayerController.Instance.transform.position.z;
        GameWorld.Seconds(3.5f);
        // After the win the player no longer moves forward.
        Assert.Equal(z, PlayerController.Instance.transform.position.z);
        ScoreBox box = ScoreBox.Instance;
        Assert.True(box.gameObject.activeSelf);
        Assert.Equal("挑战成功", box.TitleText.text);
        Assert.All(box.Stars, star => Assert.True(star.activeSelf));
        // Its buttons wait for the end-of-level gift to close.
        Assert.False(box.BackBtn.enabled);
        // Closing the end-of-level gift through GamePayBox enables the score box's back button
        // within a frame.
        GamePayBox.Instance.BackOnClick();
        GameWorld.Frames(1);
        Assert.True(box.BackBtn.enabled);

        PlayerData saved = Saved();
        Assert.Equal(3, saved.GetLevelStarState(1));
        // The run's 100 coins and the three stars' award of 300.
        Assert.Equal(coins + 100 + 300, Coins);
        // The win also makes level 2 the current challenge, counts one play and unlocks the WuJin
        // mode.
        Assert.Equal(2, saved.GetCurrentChallengeLevel());
        Assert.Equal(1, saved.GetLevePlayCount());
        Assert.True(saved.GetIsUnlockWuJinState());
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void TimeLimitGoalLosesStarsAsTimePassesAndItsRoadsEndWinsKeepingTheBestStars()
    {
        GameWorld.OpenMenu(signedInToday: true);
        // All three levels already hold 3 stars, so the goal starts with every star lit and a
        // weaker win must not lower the saved best.
        PlayerData.Instance.SetLevelStarState(new[] { 3, 3, 3 });
        PlayerData.Instance.SetSelectedLevel(3);   // time limit: 90, 60, 30 s; 384 of road
        GameWorld.EnterRun();
        GameData data = GameData.Instance;
        MissionState goal = MissionState.Instance;
        Assert.Equal(3, goal.MissionAlreadyGet);
        Assert.True(StarIcon(1) && StarIcon(2) && StarIcon(3));

        // 31 s passes the 30 s limit and takes the third star; 61 s passes 60 and takes the
        // second, leaving one.
        data.PlayUseTime = 31;
        GameWorld.Frames(1);
        Assert.Equal(2, goal.MissionAlreadyGet);
        Assert.False(StarIcon(3));
        Assert.Equal("31", goal.CurMissionCount.text);
        data.PlayUseTime = 61;
        GameWorld.Frames(1);
        Assert.Equal(1, goal.MissionAlreadyGet);
        Assert.False(StarIcon(2));
        Assert.True(StarIcon(1));

        // 360 of the 384 of road is not enough; reaching 384 wins within two seconds.
        data.RunDistance = 360;
        GameWorld.Seconds(1);
        Assert.False(data.isWin);
        data.RunDistance = 384;
        GameWorld.Seconds(2);
        Assert.True(data.isWin);
        GameWorld.Seconds(3.5f);
        // This run shows one star, but the save keeps the earlier three.
        Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(ScoreBox.Instance.Stars, star => star.activeSelf));
        Assert.Equal(3, Saved().GetLevelStarState(3));
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void TheLevelBoxShowsTheStarAwardsAndABetterWinGrantsTheOneReached()
    {
        GameWorld.OpenMenu(signedInToday: true);
        // Level 3 held one star, so the two-star win below is better.
        PlayerData.Instance.SetLevelStarState(new[] { 3, 3, 1 });
        PlayerData.Instance.SetSelectedLevel(3);   // two stars under 60 s: 300 coins and 2 jewels
        UIController.Instance.Show(UIBoxType.LevelInfoBox);
        Transform award = UIController.Instance.transform.Find("LevelInfoBox/starAwards/Star2/Item2");
        Assert.Equal("jewel", award.GetComponent<tk2dSprite>().spriteName);
        Assert.Equal("X2", award.Find("Count").GetComponent<tk2dTextMesh>().text);
        int jewels = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel);

        GameWorld.EnterRun();
        // 31 s is inside 60 but not inside 30, giving two stars; six seconds are enough to reach
        // the score box.
        GameData.Instance.PlayUseTime = 31;
        GameData.Instance.RunDistance = 384;
        GameWorld.Seconds(6);
        Assert.True(ScoreBox.Instance.gameObject.activeSelf);
        PlayerData saved = Saved();
        Assert.Equal(2, saved.GetLevelStarState(3));
        // The jewels grow by exactly the Star2 award's 2.
        Assert.Equal(jewels + 2, saved.GetItemNum(PlayerData.ItemType.Jewel));
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void AKillGoalPutsAnArrowOverAnObstacleAsItNears()
    {
        GameWorld.StartRun(2);   // kill monsters
        Transform player = PlayerController.Instance.transform;
        Transform target = CreateItemGroupManage.Instance.GetComponentInChildren<ObstacleBase>().transform;
        SpawnPool arrows = PoolManager.Pools["ArrowPool"];
        Assert.Empty(arrows.GetComponentsInChildren<ArrowEffect>());

        // Steps frames until the first obstacle is within 20 of the player.
        while (target.position.z - player.position.z > 20)
        {
            GameWorld.Frames(1);
        }
        Assert.Contains(arrows.GetComponentsInChildren<ArrowEffect>(), arrow => arrow.transform.position == target.position + new Vector3(0, 2, 0));
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void HalfGoalOfferedAfterTwoStarlessPlaysDoublesTheCount()
    {
        GameWorld.OpenMenu(signedInToday: true);
        // Two counted plays bring up the half-goal offer on the next run.
        PlayerData.Instance.SetLevelPlayCount();
        PlayerData.Instance.SetLevelPlayCount();
        GameWorld.EnterRun();
        NanduJianban offer = ShowMission.Instance.NanduJianban;
        Assert.True(offer.gameObject.activeInHierarchy);
        Assert.Equal("免费体验", offer.GetBtText.text);

        offer.SendMessage("GetNanduJianbanOnClick");
        Assert.False(offer.gameObject.activeSelf);
        Assert.Equal(1, PlayerData.Instance.GetUseNanduJianbanTimes());
        // With the offer taken, 15 coins count as 30 and reach the first step; 50 then counts as
        // 100 and wins.
        GameData.Instance.CollectCoin = 15;
        GameWorld.Frames(1);
        Assert.Equal("X30", MissionState.Instance.CurMissionCount.text);
        Assert.Equal(1, MissionState.Instance.MissionAlreadyGet);
        GameData.Instance.CollectCoin = 50;
        GameWorld.Seconds(1);
        Assert.True(GameData.Instance.isWin);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void DeathOffersTheReviveWithItsGuidesAndGivingUpKeepsTheFiguresWithoutStars()
    {
        GameWorld.StartRun(1);
        GameData data = GameData.Instance;
        int coins = Coins;
        data.CollectCoin = 20;
        // Losing 5 HP leaves the player dead and opens the revive box.
        data.ReducePlayerHP(5, null);
        RebornBox box = RebornBox.Instance;
        UpgradeGuide guide = box.UpgradeGuide;
        Assert.True(box.gameObject.activeSelf);
        // The first death guides a free upgrade of the hero, then to the revive button.
        Assert.True(guide.gameObject.activeSelf);
        Assert.False(box.HintText.gameObject.activeSelf);
        // The guide's upgrade selects model 102 with no payment answer set, and its back button
        // returns to the revive box with the revive guide up.
        guide.SendMessage("UpgradeOnClick");
        Assert.True(GameModelBox.Instance.gameObject.activeSelf);
        guide.SendMessage("SecondUpgradeOnClick");
        Assert.Equal(102, PlayerData.Instance.GetSelectedModel());
        guide.SendMessage("BackOnClick");
        Assert.False(GameModelBox.Instance.gameObject.activeSelf);
        Assert.Equal(GameBackClickManage.ShowType.RebornBox, GameBackClickManage.Instance.CurShowType);
        Assert.True(RebornGuide.Instance.gameObject.activeSelf);

        // Unpaid, the offer stays; paid, the run goes on with the upgraded hero's HP after the countdown.
        RebornGuide.Instance.SendMessage("RebornOnClick");
        // Tapped while unpaid, the revive guide leaves the player dead with the box up, and clears
        // its saved flag so it stays hidden.
        Assert.True(box.gameObject.activeSelf && data.IsDead);
        Assert.False(RebornGuide.Instance.gameObject.activeSelf || PlayerData.Instance.GetShowRebornGuide());
        PayBuildPayManage.Instance.AnswerForTest = "Success";
        try { box.SendMessage("RebornOnClick"); }
        finally { PayBuildPayManage.Instance.AnswerForTest = null; }
        Assert.False(box.gameObject.activeSelf || data.IsDead);
        // The revived HP is the upgraded model 102's, read from ModelData.
        Assert.Equal(ModelData.Instance.GetHP(102), data.PlayerHP);
        float z = PlayerController.Instance.transform.position.z;
        GameWorld.Seconds(3);
        Assert.False(data.IsPause);
        // After the three-second countdown the player moves forward again.
        Assert.True(PlayerController.Instance.transform.position.z > z);

        data.ReducePlayerHP(9, null);
        // The second death shows neither guide.
        Assert.False(guide.gameObject.activeSelf || RebornGuide.Instance.gameObject.activeSelf);
        // Giving up shows the failed score box; the save keeps the 20 coins, the play count and
        // level 1 as the current challenge, but no stars.
        box.SendMessage("CloseOnClick");
        Assert.Equal("挑战失败", ScoreBox.Instance.TitleText.text);
        PlayerData saved = Saved();
        Assert.Equal(0, saved.GetLevelStarState(1));
        Assert.Equal(coins + 20, Coins);
        Assert.Equal(1, saved.GetLevePlayCount());
        Assert.Equal(1, saved.GetCurrentChallengeLevel());
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void EndlessMilestonesRaiseTheSpeedBelowTheCapAndTheBestScoreIsKept()
    {
        GameWorld.OpenMenu(signedInToday: true);
        // The endless mode runs with a saved best of 1000 and both guides turned off.
        PlayerData.Instance.SetGameMode(PlayerData.GameMode.WuJin.ToString());
        PlayerData.Instance.SetWuJinHighestScroe(1000);
        PlayerData.Instance.SetShowUpgradeGuide(false);
        PlayerData.Instance.SetShowRebornGuide(false);
        GameWorld.EnterRun();
        GameData data = GameData.Instance;
        Assert.False(UIManager.Instance.transform.Find("MissionState").gameObject.activeSelf);
        Assert.Equal(24f, data.maxRunSpeed);

        // The HUD hidden and shown again follows the run once: one speed-up a milestone.
        int handlers = Handlers(data);
        foreach (string hud in new[] { "PlayerInfo", "ScoreCount", "RunDistance" })
        {
            UIManager.Instance.transform.Find(hud).gameObject.SetActive(false);
            UIManager.Instance.transform.Find(hud).gameObject.SetActive(true);
        }
        Assert.Equal(handlers, Handlers(data));
        var speeds = new List<float>();
        // Each assignment that crosses a milestone adds 2 to the speed, starting from 12; 10000
        // stays at 24, the maxRunSpeed cap.
        foreach (float distance in new float[] { 499, 500, 1999, 2000, 3999, 4000, 6000, 8000, 10000 })
        {
            data.RunDistance = distance;
            speeds.Add(data.runSpeed);
        }
        Assert.Equal(new float[] { 12, 14, 16, 18, 18, 20, 22, 24, 24 }, speeds);
        Assert.Equal("10000m", UIManager.Instance.transform.Find("RunDistance").GetComponent<EasyFontTextMesh>().text);

        GameObject badge = UIManager.Instance.transform.Find("ScoreCount/MaxScoreIcon").gameObject;
        // The badge is off at 999 and on at 1200, past the saved best of 1000.
        data.ScoreCount = 999;
        Assert.False(badge.activeSelf);
        data.ScoreCount = 1200;
        Assert.True(badge.activeSelf);
        // After death, Escape leaves the revive box for the score box with the new-record title,
        // and 1200 becomes the saved best.
        data.ReducePlayerHP(9, null);
        Input.PressKey(KeyCode.Escape);
        GameWorld.Frames(1);
        Assert.Equal("新纪录", ScoreBox.Instance.TitleText.text);
        Assert.Equal(1200, Saved().GetWuJinHighestScroe());
        Assert.Empty(Engine.ScriptErrors);
    }
}
