using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The host: does the Unity player's part. It sets the save folder, registers the scene builders,
/// loads the menu scene and runs the player loop at 30 frames a second. A new player goes straight
/// into level 1: a finger answers the tutorial's prompts (swiping where the arrow points), then
/// swipes a few times on its own. Each second it prints what the game reports and, at the end, the
/// saved data.
/// </summary>
public static class Program
{
    const float FrameTime = 1f / 30f;
    static readonly Vector3 ScreenCentre = new Vector3(640, 360, 0);

    public static void Main(string[] args)
    {
        if (Environment.GetEnvironmentVariable("GAME_DATA_PATH") == null)
        {
            Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "GameExample", DateTime.Now.Ticks.ToString()));
        }
        Console.WriteLine("Save folder: " + Application.persistentDataPath);
        Scenes.Register();
        Application.LoadLevel("UIScene");
        // The player's own swipes once the tutorial has handed touch back, one every two seconds.
        var swipes = new Queue<Vector3>(new[] { new Vector3(-200, 0, 0), new Vector3(0, 200, 0), new Vector3(-200, 0, 0),
            new Vector3(0, -200, 0), new Vector3(200, 0, 0), new Vector3(200, 0, 0) });
        int printed = 0, lastSwipe = 0;
        while (Time.frameCount < 30 * 90 && (swipes.Count > 0 || Time.frameCount < lastSwipe + 90))
        {
            Vector3? prompt = TutorialSwipe();
            if (prompt.HasValue)
            {
                Console.WriteLine("  the tutorial's arrow points " + Direction(prompt.Value) + ": swipe");
                Swipe(prompt.Value);
            }
            else if (swipes.Count > 0 && PlayerController.Instance != null && PlayerController.Instance.isCanTouch
                && Time.frameCount >= lastSwipe + 60)
            {
                Console.WriteLine("  swipe " + Direction(swipes.Peek()));
                Swipe(swipes.Dequeue());
                lastSwipe = Time.frameCount;
            }
            else
            {
                Engine.Frame(FrameTime);
            }
            for (; printed < Time.frameCount / 30; printed++)
            {
                Print(printed + 1);
            }
        }
        // The run goes on, dodging, until level 1's goal is met and its result screen is up.
        while (Time.frameCount < 30 * 180 && !ScoreBox.Instance.gameObject.activeSelf)
        {
            Vector3? dodge = DodgeSwipe();
            if (dodge.HasValue) Swipe(dodge.Value); else Engine.Frame(FrameTime);
            for (; printed < Time.frameCount / 30; printed++) Print(printed + 1);
        }
        Console.WriteLine("Result: " + ScoreBox.Instance.TitleText.text + ", stars " + MissionState.Instance.MissionAlreadyGet);
        Console.WriteLine("Saved: coins=" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin)
            + " jewels=" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel)
            + " level=" + PlayerData.Instance.GetSelectedLevel()
            + " new player=" + PlayerData.Instance.GetNewPlayerState()
            + " stars=" + Utils.ConvertTool.AnyTypeArrayToString(PlayerData.Instance.GetLevelStarState(), "|"));
        Console.WriteLine("Daily tasks' progress: " + Utils.ConvertTool.AnyTypeArrayToString(PlayerData.Instance.GetMeiRiAchieveState(), "|"));
        Console.WriteLine("Script errors: " + Engine.ScriptErrors.Count);
        // The next launch finds a returning player: the loading bar, the day's sign-in, then the menu.
        Engine.Reset();
        Application.LoadLevel("UIScene");
        for (int i = 0; i < 120; i++) Engine.Frame(FrameTime);
        Console.WriteLine("Next launch: sign-in box up=" + SigninBox.Instance.gameObject.activeSelf);
        SigninBox.Instance.SendMessage("SigninOnClick");
        for (int i = 0; i < 30; i++) Engine.Frame(FrameTime);
        Console.WriteLine("Signed in: day " + PlayerData.Instance.GetSignInTimes() + ", coins=" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin)
            + ", menu buttons up=" + MainInterfaceControl.Instance.buttons.activeSelf + ", script errors: " + Engine.ScriptErrors.Count);
    }

    /// <summary>
    /// When an obstacle that hurts lies up to 24 ahead in the player's lane (in an item group or on the road's
    /// scenery): the swipe to a neighbouring lane clear of one. The monsters that do not hurt are run into.
    /// </summary>
    public static Vector3? DodgeSwipe()
    {
        Vector3 pos = PlayerController.Instance.transform.position;
        bool[] blocked = new bool[3];
        var obstacles = new List<ObstacleBase>(CreateItemGroupManage.Instance.GetComponentsInChildren<ObstacleBase>());
        obstacles.AddRange(CreateRoadManage.Instance.GetComponentsInChildren<ObstacleBase>());
        foreach (ObstacleBase obstacle in obstacles)
        {
            Vector3 at = obstacle.transform.position;
            if (obstacle.reducePlayerHP > 0 && at.z > pos.z && at.z < pos.z + 24 && Mathf.Abs(at.x) < 2f) blocked[Mathf.RoundToInt(at.x / 1.8f) + 1] = true;
        }
        int lane = Mathf.RoundToInt(pos.x / 1.8f) + 1;
        if (!PlayerController.Instance.isCanTouch || !blocked[lane]) return null;
        if (lane > 0 && !blocked[lane - 1]) return new Vector3(-200, 0, 0);
        return lane < 2 && !blocked[lane + 1] ? new Vector3(200, 0, 0) : null;
    }

    static string Direction(Vector3 swipe)
    {
        if (Mathf.Abs(swipe.x) > Mathf.Abs(swipe.y)) return swipe.x > 0 ? "right" : "left";
        return swipe.y > 0 ? "up" : "down";
    }

    static void Print(int second)
    {
        string line = "t=" + second + "s scene=" + Application.loadedLevelName;
        if (Application.loadedLevelName == "PlayGameScene" && PlayerController.Instance != null)
        {
            GameData data = GameData.Instance;
            Vector3 pos = PlayerController.Instance.transform.position;
            line += " distance=" + data.RunDistance.ToString("0.0") + " lane=" + Mathf.RoundToInt(pos.x / 1.8f)
                + " state=" + data.curPlayerState + " road=" + data.CurPlayerRoadState + " score=" + data.ScoreCount + " coins=" + data.CollectCoin + " HP=" + data.PlayerHP
                + " speed=" + data.runSpeed + (data.isStartRun ? "" : " (opening)") + (data.IsPause ? " (paused)" : "");
        }
        Console.WriteLine(line);
    }

    /// <summary>
    /// While the tutorial shows a prompt: the swipe its arrow points to (the arrow at rest points left).
    /// </summary>
    public static Vector3? TutorialSwipe()
    {
        NewPlayerGuide guide = NewPlayerGuide.Instance;
        if (guide == null || !guide.GuideObj.activeInHierarchy)
        {
            return null;
        }
        return guide.arrow.localRotation * new Vector3(-200, 0, 0);
    }

    /// <summary>
    /// A finger swipe over three frames from the screen's centre, drifting a little to the right as a
    /// finger does. The tutorial's full-screen button, when up, gets the touch as tk2d hands it on
    /// (SlideOnDown / SlideOnUp).
    /// </summary>
    public static void Swipe(Vector3 delta)
    {
        NewPlayerGuide guide = NewPlayerGuide.Instance;
        bool toGuide = guide != null && guide.GuideObj.activeInHierarchy;
        Input.mousePosition = ScreenCentre;
        Input.SetMouseButton(0, true);
        if (toGuide) guide.SendMessage("SlideOnDown");
        Engine.Frame(FrameTime);
        Input.mousePosition = ScreenCentre + delta / 2f;
        Engine.Frame(FrameTime);
        Input.mousePosition = ScreenCentre + delta + new Vector3(5, 0, 0);
        Input.SetMouseButton(0, false);
        Engine.Frame(FrameTime);
        if (toGuide) guide.SendMessage("SlideOnUp");
    }
}
