using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The host: does the Unity player's part. It sets the save folder, registers the scene builders,
/// loads the menu scene and runs the player loop at 30 frames a second, printing what the game
/// reports each second and, at the end, the saved data.
/// </summary>
public static class Program
{
    const float FrameTime = 1f / 30f;

    public static void Main(string[] args)
    {
        if (Environment.GetEnvironmentVariable("GAME_DATA_PATH") == null)
        {
            Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "GameExample", DateTime.Now.Ticks.ToString()));
        }
        Console.WriteLine("Save folder: " + Application.persistentDataPath);
        Scenes.Register();
        Application.LoadLevel("UIScene");
        for (int second = 1; second <= 5; second++)
        {
            for (int frame = 0; frame < 30; frame++)
            {
                Engine.Frame(FrameTime);
            }
            Console.WriteLine("t=" + second + "s scene=" + Application.loadedLevelName);
        }
        PlayerData.Instance.SaveData();
        Console.WriteLine("Saved: coins=" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin)
            + " jewels=" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel)
            + " level=" + PlayerData.Instance.GetSelectedLevel()
            + " stars=" + Utils.ConvertTool.AnyTypeArrayToString(PlayerData.Instance.GetLevelStarState(), "|"));
    }
}
