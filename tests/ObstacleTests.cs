/*
 * Drives obstacles, coins, props and special events through a started run and checks what they do
 * to GameData, the player and the UI. Each test starts a new player's run with StartRun and lays
 * items a short way ahead of the player, either one box at a time with Place or as a pooled group
 * with LayGroup. It then advances simulated time with GameWorld.Frames or Seconds so that the
 * running player reaches them. Each test ends by asserting that no script error was logged.
 */
using PathologicalGames;
using PayBuild;
using UnityEngine;
using Xunit;

/// <summary>
/// Obstacles, coins and props met on the run, as the player's trigger hands them on.
/// </summary>
public class ObstacleTests
{
    /// <summary>
    /// A new player's run under way, the tutorial's prompts turned off so the run goes on unpaused.
    /// </summary>
    static GameData StartRun()
    {
        GameWorld.StartNewPlayerRun();
        PlayerController.Instance.newPlayerGuideCheck.SetActive(false);
        return GameData.Instance;
    }

    /// <summary>
    /// An "Item"-tagged box (with the Animation a coin plays) carrying that script, laid among the item
    /// groups, ahead of the player.
    /// </summary>
    static T Place<T>(float x, float ahead) where T : ItemBase
    {
        var go = new GameObject(typeof(T).Name, typeof(BoxCollider), typeof(Animation)) { tag = "Item" };
        // With worldPositionStays false the box keeps its default local transform under the group
        // manager, and the next line then sets its world position; ahead is added to the player's
        // current z, so Place(0, 2) puts the box two units in front of the player in lane x 0.
        go.transform.SetParent(CreateItemGroupManage.Instance.transform, false);
        go.transform.position = new Vector3(x, 0.5f, PlayerController.Instance.transform.position.z + ahead);
        T item = go.AddComponent<T>();
        // Init is called by hand here, as LayGroup does for each item in a spawned group.
        item.Init();
        return item;
    }

    /// <summary>
    /// An item group laid that far ahead of the player, readied as CreateItemGroupManage readies it.
    /// </summary>
    static Transform LayGroup(string prefabName, float ahead)
    {
        // Spawning from the "ItemPool" pool under the item-group manager puts the group where the
        // game's own groups live, so the player's run reaches it the same way.
        Transform group = PoolManager.Pools["ItemPool"].Spawn(prefabName, CreateItemGroupManage.Instance.transform);
        group.position = new Vector3(0, 0, PlayerController.Instance.transform.position.z + ahead);
        // The true argument includes inactive children, so items hidden in the prefab are readied
        // as well.
        foreach (ItemBase item in group.GetComponentsInChildren<ItemBase>(true))
        {
            item.Init();
        }
        return group;
    }

    /// <summary>
    /// A CommonObstacle two ahead in lane x 0; a damage of 0 is used to check the no-damage case.
    /// </summary>
    static CommonObstacle Rock(int damage)
    {
        CommonObstacle rock = Place<CommonObstacle>(0, 2);
        rock.reducePlayerHP = damage;
        return rock;
    }

    [Fact]
    public void AHitTakesTheFirstCaseThatHoldsEnlargedShrinkingInvincibleNoDamageShieldThenHurt()
    {
        GameData data = StartRun();
        PlayerController player = PlayerController.Instance;
        // The shield goes up first so that each case ahead of the shield case can show that the
        // shield survives.
        player.ShowProtectShield();

        player.Enlarge();
        CommonObstacle rock = Rock(1);
        Vector3 start = rock.transform.localPosition;
        GameWorld.Frames(6);
        // Enlarged, the player throws the rock forward past its own z plus 5 rather than being
        // hurt, and the rock counts toward KillLittleCount.
        Assert.True(rock.transform.position.z > player.transform.position.z + 5);
        Assert.Equal(1, data.KillLittleCount);
        Assert.True(player.CheckProtectShield());
        GameWorld.Seconds(2);
        Assert.False(rock.gameObject.activeSelf);
        // Reset brings the rock back active with isActive set, at the local position it was laid
        // at.
        rock.Reset();
        Assert.True(rock.gameObject.activeSelf && rock.isActive);
        Assert.Equal(start, rock.transform.localPosition);
        // Destroyed so that the reset rock plays no part in the cases that follow.
        Object.Destroy(rock.gameObject);
        // Recovery puts the player in the shrinking case, where the rock is hidden and
        // reduceHideItem shows for under half a second.
        player.Recovery();
        rock = Rock(1);
        GameWorld.Frames(6);
        Assert.False(rock.gameObject.activeSelf);
        Assert.True(player.reduceHideItem.activeSelf && player.CheckProtectShield());
        GameWorld.Seconds(0.5f);
        Assert.False(player.isReduceHideItem || player.reduceHideItem.activeSelf);

        // With zero damage nothing happens: the rock stays and the shield is kept.
        rock = Rock(0);
        GameWorld.Frames(6);
        Assert.True(rock.gameObject.activeSelf && player.CheckProtectShield());

        // A damaging hit with the shield up uses the shield instead of HP and starts
        // invincibility.
        rock = Rock(1);
        GameWorld.Frames(6);
        Assert.False(rock.gameObject.activeSelf);
        Assert.False(player.CheckProtectShield());
        Assert.True(data.isInvincible);

        // While still invincible, a new shield and a new hit leave both the shield and HP at 3.
        player.ShowProtectShield();
        rock = Rock(1);
        GameWorld.Frames(6);
        Assert.True(rock.gameObject.activeSelf && player.CheckProtectShield());
        Assert.Equal(3f, data.PlayerHP);

        // After the shield is dropped and 2 seconds pass, invincibility is over, so the next hit
        // takes HP from 3 to 2 and starts invincibility again.
        player.HideProtectShield();
        GameWorld.Seconds(2);
        Assert.False(data.isInvincible);
        rock = Rock(1);
        GameWorld.Frames(6);
        Assert.Equal(2f, data.PlayerHP);
        Assert.True(rock.IsHertPlayer && data.isInvincible);
        Assert.True(HurtEffect.Instance.leftSprite.gameObject.activeSelf);
        Transform hpFront = PlayerInfo.Instance.hpFront;
        // With 2 HP the bar shows child 1 and hides child 2.
        Assert.True(hpFront.GetChild(1).gameObject.activeSelf);
        Assert.False(hpFront.GetChild(2).gameObject.activeSelf);
        GameWorld.Seconds(1);
        // After another second the hurt effect's left sprite is shown again.
        Assert.True(HurtEffect.Instance.leftSprite.gameObject.activeSelf);   // the second flash

        GameWorld.Seconds(1);
        rock = Rock(5);
        GameWorld.Frames(6);
        // A hit of 5 against 2 HP ends at 0 rather than -3, so HP is floored at zero, and death
        // clears invincibility.
        Assert.Equal(0f, data.PlayerHP);
        Assert.True(data.IsDead);
        Assert.False(data.isInvincible);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void TheTriggerBoxesAheadOfAnObstacleSetItOffAsThePlayerPasses()
    {
        GameData data = StartRun();
        // The cross's cabinet stands off the road (x 8); its triggers lie across the lanes 24 ahead of the player.
        Cabinet cabinet = LayGroup("CabinetGroup", 10).GetComponentInChildren<Cabinet>();
        // After 2.5 seconds the player has not yet reached the triggers, so the cabinet still
        // stands at x 8.
        GameWorld.Seconds(2.5f);
        Assert.Equal(8f, cabinet.transform.position.x);
        GameWorld.Seconds(1.2f);
        // By 1.2 seconds later the cabinet has moved into the middle lane.
        Assert.InRange(cabinet.transform.position.x, -0.5f, 0.5f);
        Assert.True(cabinet.pratice.gameObject.activeSelf);
        GameWorld.Seconds(1.5f);
        // The player never steers, so the cabinet now in its lane hits it and takes HP from 3 to
        // 2.
        Assert.Equal(2f, data.PlayerHP);

        // The toll station's triggers are its grandchildren: its side bars swing flat.
        TollStation toll = LayGroup("TollStationGroup", 10).GetComponentInChildren<TollStation>();
        GameWorld.Seconds(8f);
        // The last argument is the precision, so the bar's y angle must be 180 to one decimal
        // place.
        Assert.Equal(180f, toll.LeftBar.localRotation.eulerAngles.y, 1);

        // The monster's model is held where it stood only while the monster slides to its lane;
        // hit later, it goes along with the monster.
        Aileiwang monster = LayGroup("AileiwangGroup", 10).GetComponentInChildren<Aileiwang>();
        GameWorld.Seconds(4.5f);
        Vector3 model = monster.baertanModel.localPosition;
        GameWorld.Seconds(1f);
        // Equal local positions a second apart, after the slide, show that the model now moves
        // with the monster.
        Assert.Equal(model, monster.baertanModel.localPosition);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void AMonstersCameraBoxesSwingTheCameraAsThePlayerPassesAndItComesBack()
    {
        StartRun();
        Transform cameraAnim = TryControlCamera.instance.cameraAnim;
        LayGroup("BridgeGroup", 10);
        // At 1.8 seconds the camera animation has not moved yet; the later checks see it pushed
        // forward, then swung to negative x, and finally back at zero after about 10.7 seconds.
        GameWorld.Seconds(1.8f);
        Assert.Equal(Vector3.zero, cameraAnim.localPosition);
        GameWorld.Seconds(0.9f);
        Assert.True(cameraAnim.localPosition.z > 1f);
        GameWorld.Seconds(4f);
        Assert.True(cameraAnim.localPosition.x < -1f);
        GameWorld.Seconds(4f);
        Assert.Equal(Vector3.zero, cameraAnim.localPosition);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void CoinsAddTheCoinMultipleAndAYuanBaoFiftyTimesItWithItsTip()
    {
        GameData data = StartRun();
        data.CoinMultiple = 2;
        // Level 1's first group (at z 64) has three coins in the middle lane at z 80 to 88.
        while (PlayerController.Instance.transform.position.z < 90)
        {
            GameWorld.Frames(1);
        }
        // Three coins at a multiple of 2 give 3 × 2 = 6.
        Assert.Equal(6f, data.CollectCoin);

        NewAddCoinItem yuanBao = Place<NewAddCoinItem>(0, 2);
        yuanBao.itemType = ItemType.YuanBao;
        GameWorld.Frames(6);
        // The yuan bao adds fifty times the multiple: 6 + 50 × 2 = 106.
        Assert.Equal(106f, data.CollectCoin);
        Assert.Equal(1, data.CollectionYuanBaoCount);
        Assert.False(yuanBao.gameObject.activeSelf);
        GameWorld.Seconds(0.2f);
        // The tip is read from the TipObjPool's children after a 0.2 second wait, and it shows the
        // amount added, 100.
        TipItemData tip = PoolManager.Pools["TipObjPool"].GetComponentInChildren<TipItemData>();
        Assert.Equal("+100", tip.coinNumText.text);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void FullEnergyEnlargesThePlayerUntilItsCountdownEndsAndWaitsOutAJump()
    {
        GameData data = StartRun();
        PlayerController player = PlayerController.Instance;
        PlayerInfo info = PlayerInfo.Instance;

        data.CurEnergyNum = data.MaxEnergyNum / 2;
        // The energy bar's clip width is the fraction of energy held: half of MaxEnergyNum gives
        // 0.5.
        Assert.Equal(0.5f, info.getEnergyFront.ClipRect.width);
        data.CurEnergyNum = data.MaxEnergyNum;
        Assert.Equal(PlayerState.Enlarge, data.CurPlayerState);
        Assert.Equal(2f, player.transform.localScale.y);
        // Reaching full energy enlarges the player at once, doubling its y scale, and empties the
        // energy.
        Assert.Equal(0f, data.CurEnergyNum);
        GameWorld.Seconds(5);
        // Halfway through the countdown the bar reads about half, and by 10.2 seconds the enlarge
        // is over and the scale is back to 1.
        Assert.InRange(info.getEnergyFront.ClipRect.width, 0.4f, 0.6f);
        GameWorld.Seconds(5.2f);
        Assert.Equal(PlayerState.Null, data.CurPlayerState);
        Assert.Equal(1f, player.transform.localScale.y);

        // Full while jumping: the enlarge starts once the jump is over.
        player.SetPlayerInput(PlayerController.DirectionInput.Up);
        data.CurEnergyNum = data.MaxEnergyNum;
        // Full energy during a jump leaves the state at Jump; the enlarge only starts after the
        // jump is over.
        Assert.Equal(PlayerState.Jump, data.CurPlayerState);
        GameWorld.Seconds(1);
        Assert.Equal(PlayerState.Enlarge, data.CurPlayerState);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void TheMagnetButtonUsesAPropAndPullsAPropFromAnotherLaneWithinItsTime()
    {
        GameData data = StartRun();
        PlayerUI ui = PlayerUI.Instance;
        Assert.Equal("X1", ui.MagnetItemData.numberText.text);
        Coin coin = Place<Coin>(-1.8f, 12);

        // SendMessage calls the UI's click handler by name, as a button press would.
        ui.SendMessage("MagnetOnClick");
        Assert.Equal(0, PlayerData.Instance.GetItemNum(PlayerData.ItemType.Magnet));
        Assert.Equal("X0", ui.MagnetItemData.numberText.text);
        // The coin lies in the lane at x -1.8 while the player runs in lane 0, so only the
        // magnet's pull within AbsorbTime can collect it.
        GameWorld.Seconds(PropsBase.AbsorbTime + 0.1f);
        Assert.False(coin.gameObject.activeSelf);
        Assert.Equal(1f, data.CollectCoin);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void WithNoneLeftAPropButtonPausesForTheJewelGiftWhosePurchaseGivesTheProp()
    {
        GameData data = StartRun();
        PlayerController player = PlayerController.Instance;
        // The first click uses the one shield held at the start.
        PlayerUI.Instance.SendMessage("ShieldOnClick");
        Assert.True(player.CheckProtectShield());
        player.HideProtectShield();

        // With none left, the second click pauses the run and opens the gift box.
        PlayerUI.Instance.SendMessage("ShieldOnClick");
        Assert.True(data.IsPause);
        Assert.True(GameGiftBox.Instance.gameObject.activeSelf);
        // AnswerForTest makes the purchase answer succeed, and the finally block clears it so
        // later tests see no set answer.
        PayBuildPayManage.Instance.AnswerForTest = "Success";
        try
        {
            GameGiftBox.Instance.SendMessage("GetOnClick");
        }
        finally
        {
            PayBuildPayManage.Instance.AnswerForTest = null;
        }
        Assert.False(data.IsPause);
        Assert.True(player.CheckProtectShield());
        // The bought shield goes up at once, so the held count stays at 0.
        Assert.Equal(0, PlayerData.Instance.GetItemNum(PlayerData.ItemType.ProtectShield));
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void MustKillPickedUpClearsTheObstacleAheadWithoutAHit()
    {
        GameData data = StartRun();
        Mustkill prop = Place<Mustkill>(0, 2);
        GameWorld.Frames(6);
        Assert.False(prop.gameObject.activeSelf);
        Assert.True(PlayerController.Instance.IsMustKillong);

        CommonObstacle rock = Rock(1);
        GameWorld.Seconds(0.5f);
        // With must-kill the rock is thrown ahead within half a second, counted as a kill, and HP
        // stays at 3.
        Assert.True(rock.transform.position.z > PlayerController.Instance.transform.position.z + 5);
        Assert.Equal(3f, data.PlayerHP);
        Assert.Equal(1, data.KillLittleCount);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void ASpecialEventRaisesTheSpeedAfterItsBannerAndItsLeaveItemRestoresIt()
    {
        GameData data = StartRun();
        float speed = data.origRunSpeed;
        SpeciaEvents start = Place<SpeciaEvents>(0, 2);
        start.itemType = ItemType.StrangeEvent;
        // The speed-up comes only after the event's banner, so the check waits 4.5 seconds before
        // reading runSpeed.
        GameWorld.Seconds(4.5f);
        Assert.Equal(speed + 10, data.runSpeed);
        Assert.True(data.isInSpecialEvent);
        Assert.True(PlayerUI.Instance.SpecialEventSkillMustKillItemData.gameObject.activeSelf);

        Place<SpeciaEventLeave>(0, 2);
        GameWorld.Frames(6);
        // The leave item puts runSpeed back to origRunSpeed and hides the must-kill skill button.
        Assert.Equal(speed, data.runSpeed);
        Assert.False(data.isInSpecialEvent);
        Assert.False(PlayerUI.Instance.SpecialEventSkillMustKillItemData.gameObject.activeSelf);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void AnEventMetWithTheLongMarkerHoldsItsBanner7Point5SecondsBeforeTheSpeedUp()
    {
        GameData data = StartRun();
        // Invincibility keeps the group's obstacles from hurting the player during the
        // eleven-second wait.
        data.isInvincible = true;
        float speed = data.origRunSpeed;
        LayGroup("ItemGroup256", 0);   // the event's start 10 ahead, its long marker 14
        GameWorld.Seconds(6f);
        Assert.True(data.isSpecialEventLong);
        // At 6 seconds the long marker has been met, but the speed is still unchanged; only by 11
        // seconds is it raised by 10.
        Assert.Equal(speed, data.runSpeed);
        GameWorld.Seconds(5f);
        Assert.Equal(speed + 10, data.runSpeed);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void AnMBridgeHiddenByTheShieldIsBackWhenItsBuildingIsLaidAgain()
    {
        StartRun();
        CreateRoadManage roads = CreateRoadManage.Instance;
        roads.CreateRoad(RoadType.MBridge, 128);
        // The test takes the MBridge piece from the second-to-last place in RoadList.
        Transform piece = roads.RoadList[roads.RoadList.Count - 2];
        MBridge bridge = piece.GetComponentInChildren<MBridge>();
        Vector3 start = bridge.transform.localPosition;
        // With the shield up, GetItem hides the bridge rather than hurting the player.
        PlayerController.Instance.ShowProtectShield();
        bridge.GetItem();
        Assert.False(bridge.gameObject.activeSelf);

        piece.GetComponent<RoadBase>().Reset();   // as RemoveRoad gives a passed piece's building back
        roads.CreateRoad(RoadType.MBridge, 128);
        // The pool hands back the same piece. The true argument finds the bridge even if it were
        // still inactive, and the asserts that follow show it active again at its first local
        // position.
        Assert.Same(bridge, roads.RoadList[roads.RoadList.Count - 2].GetComponentInChildren<MBridge>(true));
        Assert.True(bridge.gameObject.activeSelf);
        Assert.Equal(start, bridge.transform.localPosition);
        Assert.Empty(Engine.ScriptErrors);
    }
}
