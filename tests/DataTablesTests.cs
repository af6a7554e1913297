/*
 * Checks values that the game's data classes read from the data tables, and for the pay button
 * text and the turnplate, how they change with platform answers or reach the save.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The data tables read through the game's own classes (src/Resources/Data).
/// </summary>
public class DataTablesTests
{
    [Fact]
    public void LevelTargetStrJoinsTheMissionsIconAndTexts()
    {
        // The level's target string joins the mission's icon name and two texts with colons.
        Assert.Equal("mission_coin:收集金币:收集足够的金币", LevelData.Instance.GetLevelTargetStr(1));
    }

    [Fact]
    public void LevelAwardStarStrListsNameTypeIconAndCount()
    {
        Assert.Equal("金币=Coin=golden_1=300|宝石=Jewel=jewel=2|护盾=ProtectShield=protect_shield=1",
            LevelData.Instance.GetLevelAwardStarStr(3, 1));
    }

    [Fact]
    public void LittleObsSplitsTheFirstEntryInTwo()
    {
        Assert.Equal(new[] { 3, 5, 7, 9 }, LevelData.Instance.GetLittleObs(99));
    }

    [Fact]
    public void PayBtTextFollowsBuyTypeThenPlatform()
    {
        GameWorld.NewGame();
        PlatformSetting.initFlag = false;
        // Each Get...Return call hands the new PlatformSetting an answer that changes the shop
        // button's text, first by the buy type and then by the platform.
        PlatformSetting setting = new GameObject("PlatformSetting").AddComponent<PlatformSetting>();
        // No Android answers, so the defaults (Youxijidi, Buy) stay.
        Assert.Equal("立即购买", PayBtTextData.Instance.GetPayBtText(PayBtTextData.PayBtType.Shop));
        setting.GetIsGouMaiReturn("0");
        Assert.Equal("立即获取", PayBtTextData.Instance.GetPayBtText(PayBtTextData.PayBtType.Shop));
        setting.GetIsGouMaiReturn("2");
        Assert.Equal("", PayBtTextData.Instance.GetPayBtText(PayBtTextData.PayBtType.Shop));
        setting.GetPlatformTypeReturn("1");
        Assert.Equal("确认支付", PayBtTextData.Instance.GetPayBtText(PayBtTextData.PayBtType.Shop));
        setting.GetPlatformTypeReturn("0");
        Assert.Equal("立即支付", PayBtTextData.Instance.GetPayBtText(PayBtTextData.PayBtType.Shop));
        setting.GetPlatformTypeReturn("2");
        Assert.Equal("确定购买", PayBtTextData.Instance.GetPayBtText(PayBtTextData.PayBtType.Shop));
    }

    [Fact]
    public void TurnplateAddAwardSavesThePrize()
    {
        GameWorld.NewGame();
        int coins = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin);
        TurnplateData.Instance.AddAward(0); // slot 0: 100 coins
        // Forgetting PlayerData makes the next read load the save, so the check shows AddAward
        // wrote the 100 coins to the save and not only to memory.
        GameWorld.ForgetSingleton<PlayerData>();
        Assert.Equal(coins + 100, PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin));
    }
}
