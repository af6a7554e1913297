/*
 * Checks a new player's way into a run and its movement. The tests cover the scene load and the
 * road and first item group laid ahead, swipe steering once the tutorial allows it, recycling of
 * passed pieces, the tunnel's camera height, the curved world's offset and the swipe-angle helper.
 * Most tests start a run through GameWorld and advance simulated time, while GetAngle is called
 * directly with no run.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The run: a new player's way in, steering, the road ahead and behind.
/// </summary>
public class RunTests
{
    /// <summary>
    /// Swipe deltas in screen pixels: 200 to the right and 200 up.
    /// </summary>
    static Vector3 Right = new Vector3(200, 0, 0), Up = new Vector3(0, 200, 0);

    [Fact]
    public void NewPlayerGoesFromLoadingIntoLevelOneAndRunsOnTheRoadLaidAhead()
    {
        GameWorld.StartNewPlayerRun();

        Assert.Equal("PlayGameScene", Application.loadedLevelName);
        List<Transform> roads = CreateRoadManage.Instance.RoadList;
        // The opening pieces lie 64 apart, ending at z 0 where the player starts.
        Assert.Equal(new[] { -128f, -64f, 0f }, new[] { roads[0].position.z, roads[1].position.z, roads[2].position.z });
        // Level 1's first item group (128 long) follows the opening pieces, on two pieces of its own.
        Transform group = CreateItemGroupManage.Instance.transform.GetChild(0);
        Assert.StartsWith("ItemGroup128", group.name);
        Assert.Equal(64f, group.position.z);
        // Five pieces: the three opening pieces and two more carrying the group laid at z 64.
        Assert.Equal(5, roads.Count);
        Assert.Equal(Vector3.zero, PlayerController.Instance.transform.position);
        GameWorld.Seconds(1);
        // One second of running covers 12 units, and RunDistance matches the player's z.
        Assert.Equal(12f, PlayerController.Instance.transform.position.z, 0);
        Assert.Equal(12f, GameData.Instance.RunDistance, 0);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void SwipesSteerOnceTheTutorialHandsTouchBack()
    {
        GameWorld.StartNewPlayerRun();
        Program.Swipe(Right);
        GameWorld.Frames(10);
        // Before the tutorial hands control back, the swipe is ignored and x stays 0.
        Assert.Equal(0f, PlayerController.Instance.transform.position.x);

        GameWorld.FollowTutorial();
        Program.Swipe(Right);
        GameWorld.Frames(10);
        // One swipe right moves the player one lane, 1.8 units.
        Assert.Equal(1.8f, PlayerController.Instance.transform.position.x, 3);
        Program.Swipe(Up);
        GameWorld.Frames(6);
        Assert.Equal(PlayerState.Jump, GameData.Instance.CurPlayerState);
        Assert.True(PlayerController.Instance.transform.position.y > 1f);
        GameWorld.Seconds(1);
        Assert.Equal(PlayerState.Null, GameData.Instance.CurPlayerState);
        Assert.Equal(0f, PlayerController.Instance.transform.position.y);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void PassedRoadAndItemGroupsAreRecycledPastZ200OnceThePlayerIsNoLongerNew()
    {
        GameWorld.StartNewPlayerRun();
        Transform firstRoad = CreateRoadManage.Instance.RoadList[0];
        Transform firstGroup = CreateItemGroupManage.Instance.transform.GetChild(0);

        // The tutorial ends past z 256, where a piece was left while still a new player.
        GameWorld.FollowTutorial();
        Assert.True(PlayerController.Instance.transform.position.z > 256f);
        Assert.False(PlayerData.Instance.GetNewPlayerState());
        // The first road piece was passed while the player was still new, so it is still in
        // RoadList even after the tutorial.
        Assert.Same(firstRoad, CreateRoadManage.Instance.RoadList[0]);
        Assert.False(firstGroup.gameObject.activeSelf);

        GameWorld.Seconds(6);
        // Six seconds later the piece has been removed from the list and deactivated.
        Assert.DoesNotContain(firstRoad, CreateRoadManage.Instance.RoadList);
        Assert.False(firstRoad.gameObject.activeSelf);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void LevelOnesTunnelLowersTheCameraFromItsEntranceToItsExit()
    {
        GameWorld.StartRun(1);
        GameData data = GameData.Instance;
        GameWorld.RunDodging(() => data.CurPlayerRoadState == PlayerRoadState.TunnelRoad, 80);
        Assert.Equal(PlayerRoadState.TunnelRoad, data.CurPlayerRoadState);
        float entrance = PlayerController.Instance.transform.position.z;
        GameWorld.Seconds(0.6f);
        Assert.Equal(3f, CameraFollow.Instance.height);

        GameWorld.RunDodging(() => data.CurPlayerRoadState != PlayerRoadState.TunnelRoad, 10);
        Assert.Equal(PlayerRoadState.StraightRoad, data.CurPlayerRoadState);
        // The tunnel stretch runs between 50 and 64 units from entrance to exit.
        Assert.InRange(PlayerController.Instance.transform.position.z - entrance, 50f, 64f);
        GameWorld.Seconds(0.6f);
        // Within 0.6 seconds of each change the camera height moves: 3 inside the tunnel and 5.5
        // back on the straight road.
        Assert.Equal(5.5f, CameraFollow.Instance.height);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void TheRunScenesCurvedWorldTurnsInPlay()
    {
        GameWorld.StartRun(1);
        SettingMaterial curve = GameObject.Find("SettingMaterial").GetComponent<SettingMaterial>();
        GameWorld.Seconds(10);
        float x = curve.offset.x;
        GameWorld.Seconds(1);
        // After 10 seconds the curve's x offset grows by about 1 per second, checked to one
        // decimal place.
        Assert.Equal(x + 1f, curve.offset.x, 1);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void GetAngleReadsSwipesAgainstTheScreensXAxis()
    {
        Vector3 from = new Vector3(100, 100, 0);
        Assert.Equal(0f, PlayerController.GetAngle(from, from + new Vector3(50, 0, 0)), 3);
        // Left and right both read as 0, so the result stays within -90 to 90.
        Assert.Equal(0f, PlayerController.GetAngle(from, from + new Vector3(-50, 0, 0)), 3);
        Assert.Equal(90f, PlayerController.GetAngle(from, from + new Vector3(0, 50, 0)), 3);
        Assert.Equal(-90f, PlayerController.GetAngle(from, from + new Vector3(0, -50, 0)), 3);
        // Up and to the left reads as the mirror of down and to the right.
        Assert.Equal(-60f, PlayerController.GetAngle(from, from + new Vector3(-10, 17.3205f, 0)), 2);
    }
}
