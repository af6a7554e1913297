/*
 * Launches the menu as a returning player through GameWorld.OpenMenu and works it with button
 * handlers and Escape presses. Each test then checks which box UIController shows, the menu
 * buttons and the save. Box finds a box under UIController by name. Tests step seconds after a tap
 * so that box changes and scene loads finish; quitting is checked by the request flag and a fresh
 * read of the save.
 */
using System.Linq;
using Holoville.HOTween;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu scene as the host builds it, for a returning player: loading, sign-in, the level list,
/// the help, the endless-mode lock box and quitting.
/// </summary>
public class MenuTests
{
    static T Box<T>(string name) where T : Component
    {
        return UIController.Instance.transform.Find(name).GetComponent<T>();
    }

    [Fact]
    public void ReturningPlayerSignedInTodayReachesTheMainMenuButtons()
    {
        GameWorld.OpenMenu(signedInToday: true);

        // Once the load is done the loading bar is hidden, the menu buttons show and no sign-in
        // box comes up, since the player signed in today.
        Assert.False(LoadingPage.Instance.loadingProgress.gameObject.activeSelf);
        Assert.True(MainInterfaceControl.Instance.buttons.activeSelf);
        Assert.False(SigninBox.Instance.gameObject.activeSelf);
        // The menu takes back-key events.
        Assert.True(PublicSceneObject.IsReceiveAndroidBackKeyEvent);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void NotSignedInTodayTheSigninBoxGivesTheDaysAwardOnceThenTheMenu()
    {
        GameWorld.OpenMenu(signedInToday: false);
        Assert.True(SigninBox.Instance.gameObject.activeSelf);
        Assert.False(MainInterfaceControl.Instance.buttons.activeSelf);
        int coins = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin);

        // Two taps grant the day's 200 coins and one sign-in, not two; the box then closes and the
        // menu buttons come up.
        SigninBox.Instance.gameObject.SendMessage("SigninOnClick");
        SigninBox.Instance.gameObject.SendMessage("SigninOnClick");
        GameWorld.Seconds(1);

        Assert.Equal(coins + 200, PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin));
        Assert.Equal(1, PlayerData.Instance.GetSignInTimes());
        Assert.Equal(SigninBox.Today(), PlayerData.Instance.GetLastSignInDate());
        Assert.False(SigninBox.Instance.gameObject.activeSelf);
        Assert.True(MainInterfaceControl.Instance.buttons.activeSelf);
        // The day's first visit then shows the activity notice.
        Assert.Equal(UIBoxType.ActivityNoticeBox, UIController.Instance.curBoxType);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void LevelEntryShowsItsStarsAndStateAndATapNeedsTheLevelsStrength()
    {
        GameWorld.OpenMenu(signedInToday: true);
        // Level 1 has two stars, level 2 is the current challenge and no strength is left.
        PlayerData.Instance.SetLevelStarState(1, 2);
        PlayerData.Instance.SetCurrentChallengeLevel(2);
        PlayerData.Instance.SetStrength(0);
        UIController.Instance.Show(UIBoxType.DuplicateBox);
        Transform items = DuplicateBoxManage.Instance.itemContainer;
        DuplicateItem passed = items.Find("Item1").GetComponent<DuplicateItem>();
        DuplicateItem current = items.Find("Item2").GetComponent<DuplicateItem>();
        DuplicateItem locked = items.Find("Item3").GetComponent<DuplicateItem>();

        // Item1 lights two of its three stars; itemChallenge indexes 2, 1 and 0 mark a passed,
        // current and locked entry, and the locked entry's collider is off.
        Assert.Equal(new[] { true, true, false }, new[] { 0, 1, 2 }.Select(i => passed.itemStars.GetChild(i).gameObject.activeSelf));
        Assert.True(passed.itemChallenge[2].activeSelf);
        Assert.True(current.itemChallenge[1].activeSelf);
        Assert.True(locked.itemChallenge[0].activeSelf);
        Assert.False(locked.itemChallenge[0].transform.parent.GetComponent<Collider>().enabled);

        // Without strength the tap opens the shop and leaves level 1 selected.
        current.gameObject.SendMessage("OnClick");
        Assert.Equal(UIBoxType.ShopBox, UIController.Instance.curBoxType);
        Assert.Equal(1, PlayerData.Instance.GetSelectedLevel());

        PlayerData.Instance.SetStrength(10);
        // With 10 strength the same tap opens the level box for level 2.
        current.gameObject.SendMessage("OnClick");
        Assert.Equal(UIBoxType.LevelInfoBox, UIController.Instance.curBoxType);
        Assert.Equal(2, PlayerData.Instance.GetSelectedLevel());

        // Starting spends one strength, taking 10 to 9, and loads the run scene within five
        // seconds.
        Box<LevelInfoBox>("LevelInfoBox").gameObject.SendMessage("StartOnClick");
        GameWorld.Seconds(5);
        Assert.Equal("PlayGameScene", Application.loadedLevelName);
        Assert.Equal(9, PlayerData.Instance.GetStrength());
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void QuittingARunFromThePauseBoxComesBackToTheMainMenu()
    {
        GameWorld.StartRun(1);
        Input.PressKey(KeyCode.Escape);
        GameWorld.Frames(1);
        // Restart opens the quit box, and its sure button leaves the run for the menu scene.
        PauseBox.Instance.SendMessage("RestartOnClick");
        PauseBox.Instance.SendMessage("SureBtOnClick");
        GameWorld.Seconds(5);

        Assert.Equal("UIScene", Application.loadedLevelName);
        // Only one LoadingPage remains after the return, so going back adds no second copy.
        Assert.Single(Object.FindObjectsOfType(typeof(LoadingPage)));
        Assert.True(MainInterfaceControl.Instance.buttons.activeSelf);
        // Signed in today, the day's activity notice comes over the menu once.
        Assert.Equal(UIBoxType.ActivityNoticeBox, UIController.Instance.curBoxType);
        Assert.True(PublicSceneObject.IsReceiveAndroidBackKeyEvent);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void HelpTextJoinsTheHelpLinesAndTheBackKeyReturnsToTheSettings()
    {
        GameWorld.OpenMenu(signedInToday: true);
        MainInterfaceControl.Instance.gameObject.SendMessage("SettingOnClick");
        SettingBoxControl.Instance.gameObject.SendMessage("HelpOnClick");
        GameWorld.Seconds(1);
        HelpBoxControl help = Box<HelpBoxControl>("HelpBox");

        // The help text is help items 1 to 5 joined by newlines, and the settings box's collider
        // is off while help covers it.
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }.Select(HelpData.Instance.GetHelpDataItem), help.HelpContent.text.Split('\n'));
        Assert.False(SettingBoxControl.Instance.GetComponentInChildren<Collider>().enabled);

        // Escape closes only the help box, going back to the settings box with its collider on.
        Input.PressKey(KeyCode.Escape);
        GameWorld.Seconds(1);
        Assert.False(help.gameObject.activeSelf);
        Assert.Equal(UIBoxType.SettingBox, UIController.Instance.curBoxType);
        Assert.True(SettingBoxControl.Instance.GetComponentInChildren<Collider>().enabled);

        // The key input's cursor flashes only while the settings box is up.
        TextMesh cursor = SettingBoxControl.Instance.GetComponentInChildren<CursorFlash>().GetComponent<TextMesh>();
        Assert.True(HOTween.IsTweening(cursor));
        Input.PressKey(KeyCode.Escape);
        GameWorld.Seconds(1);
        Assert.False(HOTween.IsTweening(cursor));
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void LockedEndlessModeOffersTheLevelModeInstead()
    {
        GameWorld.OpenMenu(signedInToday: true);
        // A new save has WuJin selected but not unlocked, so the button opens the lock box.
        PlayerData.Instance.SetGameMode("WuJin");
        MainInterfaceControl.Instance.gameObject.SendMessage("WuJinOnClick");
        Assert.Equal(UIBoxType.LockWuJinBox, UIController.Instance.curBoxType);

        // The challenge button switches the mode to XunBao and opens the model box, hiding the
        // menu buttons.
        Box<LockWuJinBoxControl>("LockWuJinBox").gameObject.SendMessage("ChallengeOnClick");
        GameWorld.Seconds(1);

        Assert.Equal("XunBao", PlayerData.Instance.GetGameMode());
        Assert.Equal(UIBoxType.ModelBox, UIController.Instance.curBoxType);
        Assert.False(MainInterfaceControl.Instance.buttons.activeSelf);
        Assert.Empty(Engine.ScriptErrors);
    }

    [Fact]
    public void BackKeyOnTheMainMenuThenQuittingSavesTheDataAndQuits()
    {
        GameWorld.OpenMenu(signedInToday: true);
        // Coins are raised so the saved value can be told apart from a new save's.
        PlayerData.Instance.AddItemNum(PlayerData.ItemType.Coin, 1234);
        int coins = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin);

        Input.PressKey(KeyCode.Escape);
        GameWorld.Frames(1);
        Assert.Equal(UIBoxType.QuitGameBox, UIController.Instance.curBoxType);
        Box<QuitGameBoxControl>("QuitGameBox").gameObject.SendMessage("SureQuitOnClick");

        // Quitting sets the quit request, and a fresh read of the save still holds the raised
        // coins, so the quit saved them first.
        Assert.True(Application.quitRequested);
        GameWorld.ForgetSingleton<PlayerData>();
        Assert.Equal(coins, PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin));
        Assert.Empty(Engine.ScriptErrors);
    }
}
