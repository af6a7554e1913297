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
