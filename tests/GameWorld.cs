using System;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Test helper: a new player's world (empty save folder, fresh engine and singletons) and frame
/// stepping on the engine stand-in's player loop.
/// </summary>
static class GameWorld
{
    public const float FrameTime = 1f / 30f;

    /// <summary>
    /// Drops every object and the save singletons and points the save at an empty folder.
    /// </summary>
    public static string NewGame()
    {
        string folder = Path.Combine(Path.GetTempPath(), "GameTests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", folder);
        Engine.Reset();
        ForgetSingleton<PlayerData>();
        ForgetSingleton<MissionCheckManager>();
        return folder;
    }

    /// <summary>
    /// Makes the next PlayerData.Instance read the save again, as a relaunch does.
    /// </summary>
    public static void ForgetSingleton<T>() where T : new()
    {
        typeof(SingletonBase<T>).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    /// <summary>
    /// Launches the game as a returning player, signed in today or not, as the host does, and waits
    /// out the loading bar.
    /// </summary>
    public static void OpenMenu(bool signedInToday)
    {
        NewGame();
        PlayerData.Instance.SetNewPlayerToFalse();
        if (signedInToday)
        {
            PlayerData.Instance.SetLastSignInDate(SigninBox.Today());
        }
        Scenes.Register();
        Application.LoadLevel("UIScene");
        Seconds(4);
    }

    /// <summary>
    /// A new player's launch as the host makes it: the loading page takes them straight into level 1,
    /// and this returns once the opening camera is over and the run has begun.
    /// </summary>
    public static void StartNewPlayerRun()
    {
        NewGame();
        Scenes.Register();
        Application.LoadLevel("UIScene");
        for (int i = 0; i < 600 && !(Application.loadedLevelName == "PlayGameScene" && GameData.Instance.isStartRun); i++)
        {
            Engine.Frame(FrameTime);
        }
    }

    /// <summary>
    /// A returning player's run of that level, loaded from the menu as the level box's start button
    /// does; returns once the opening camera is over.
    /// </summary>
    public static void StartRun(int level)
    {
        OpenMenu(signedInToday: true);
        PlayerData.Instance.SetSelectedLevel(level);
        EnterRun();
    }

    /// <summary>
    /// From the open menu (or a run), loads the run of the chosen level and mode; returns once it has begun.
    /// </summary>
    public static void EnterRun()
    {
        PlayerController previous = PlayerController.Instance;
        LoadingPage.Instance.LoadScene("PlayGameScene");
        for (int i = 0; i < 600 && !(Application.loadedLevelName == "PlayGameScene" && PlayerController.Instance != previous
            && GameData.Instance.isStartRun); i++)
        {
            Engine.Frame(FrameTime);
        }
    }

    /// <summary>
    /// Answers the tutorial's prompts as the host's finger does, until it hands touch back.
    /// </summary>
    public static void FollowTutorial()
    {
        for (int i = 0; i < 3000 && !PlayerController.Instance.isCanTouch; i++)
        {
            Vector3? prompt = Program.TutorialSwipe();
            if (prompt.HasValue)
            {
                Program.Swipe(prompt.Value);
            }
            else
            {
                Engine.Frame(FrameTime);
            }
        }
    }

    /// <summary>
    /// Runs on, dodging as the host's finger does, until the condition holds (at most that many seconds).
    /// </summary>
    public static void RunDodging(Func<bool> until, float seconds)
    {
        for (int i = 0; i < seconds / FrameTime && !until(); i++)
        {
            Vector3? dodge = Program.DodgeSwipe();
            if (dodge.HasValue)
            {
                Program.Swipe(dodge.Value);
            }
            else
            {
                Engine.Frame(FrameTime);
            }
        }
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(FrameTime);
        }
    }

    public static void Seconds(float seconds)
    {
        Frames((int)Math.Ceiling(seconds / FrameTime));
    }
}
