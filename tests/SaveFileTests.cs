/*
 * Checks PlayerData's save file. The first launch writes the defaults as DES-encrypted JSON, saved
 * changes reload once the singleton is forgotten, a save missing keys is filled from the defaults
 * in Resources, and level lists read past their end as zero. Each test starts from
 * GameWorld.NewGame, which gives the folder the file is written to.
 */
using System.Collections.Generic;
using System.IO;
using MiniJSON;
using UnityEngine;
using Xunit;

public class SaveFileTests
{
    [Fact]
    public void FirstLaunchWritesDefaultsAndChangesSurviveARelaunch()
    {
        string folder = GameWorld.NewGame();
        PlayerData data = PlayerData.Instance;
        string saved = File.ReadAllText(Path.Combine(folder, "PlayerData"));
        // The file is encrypted, so the plain key name does not appear in its text.
        Assert.DoesNotContain("Coin", saved);
        var defaults = (Dictionary<string, object>)Json.Deserialize(DesCode.DecryptDES(saved, DesCode.PassWord));
        Assert.Equal(data.GetItemNum(PlayerData.ItemType.Coin), (int)((Dictionary<string, object>)defaults["Item"])["Coin"]);

        data.SetItemNum(PlayerData.ItemType.Coin, 1234);
        data.SetLevelStarState(1, 3);
        data.SetModelState(new int[] { 102, 201 });
        data.SaveData();

        // Forgetting the singleton makes the next Instance read the file again, as a relaunch
        // would.
        GameWorld.ForgetSingleton<PlayerData>();
        PlayerData relaunched = PlayerData.Instance;
        Assert.Equal(1234, relaunched.GetItemNum(PlayerData.ItemType.Coin));
        Assert.Equal(3, relaunched.GetLevelStarState(1));
        Assert.Equal(new int[] { 102, 201 }, relaunched.GetModelState());
    }

    [Fact]
    public void AnOlderSaveMissingAKeyIsFilledFromTheDefaults()
    {
        string folder = GameWorld.NewGame();
        string defaultsText = File.ReadAllText(Path.Combine(Engine.ResourcesPath, "Data", "PlayerData.txt"));
        var older = (Dictionary<string, object>)Json.Deserialize(defaultsText);
        older.Remove("WuJinHighestScore");
        older.Remove("Achievement");
        ((Dictionary<string, object>)older["Item"]).Remove("Jewel");
        ((Dictionary<string, object>)older["Item"])["Coin"] = 77;
        // The reduced save is written encrypted the same way the game writes it, before PlayerData
        // is first read.
        FileTool.createORwriteFile("PlayerData", DesCode.EncryptDES(Json.Serialize(older), DesCode.PassWord));

        PlayerData data = PlayerData.Instance;
        Assert.Equal(77, data.GetItemNum(PlayerData.ItemType.Coin));
        Assert.Equal(0, data.GetWuJinHighestScroe());
        // The removed keys come back with their defaults, 0 score and 10 jewels, while the kept
        // Coin value stays at 77.
        Assert.Equal(10, data.GetItemNum(PlayerData.ItemType.Jewel));
        Assert.Equal(0, data.GetIsCreatemeiRiAchivement());
        data.SetMeiRiAchieveDate("2026-12-14");
        data.SaveData();
        var resaved = (Dictionary<string, object>)Json.Deserialize(DesCode.DecryptDES(File.ReadAllText(Path.Combine(folder, "PlayerData")), DesCode.PassWord));
        // Saving writes the filled-in keys back to the file.
        Assert.True(resaved.ContainsKey("WuJinHighestScore"));
        Assert.Equal("2026-12-14", ((Dictionary<string, object>)resaved["Achievement"])["MeiRiAchieveDate"]);
    }

    [Fact]
    public void LevelListsReadPastTheEndAsZeroAndGrowByTheirRules()
    {
        GameWorld.NewGame();
        PlayerData data = PlayerData.Instance;
        // A new save has no star list, so the call gives null, while reading level 4 gives 0.
        Assert.Null(data.GetLevelStarState());
        Assert.Equal(0, data.GetLevelStarState(4));

        data.SetLevelStarState(1, 2);
        data.SetLevelStarState(5, 1);
        // Setting level 5 on a one-entry list appends rather than padding, giving {2, 1}.
        Assert.Equal(new int[] { 2, 1 }, data.GetLevelStarState());

        data.SetLevelMiZhangState(3, 1);
        // The MiZhang list pads with zeros up to the level set, so level 3 gives {0, 0, 1}.
        Assert.Equal(new int[] { 0, 0, 1 }, data.GetLevelMiZhangState());
        Assert.Equal(0, data.GetLevelMiZhangState(7));
    }
}
