using UnityEngine;

/// <summary>
/// The scenes' root objects, as the Unity scenes hold them: the scripts and the few named children
/// that the scripts look up. The engine stand-in binds the other inspector references by name.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("UIScene", BuildUIScene);
        Engine.RegisterScene("PlayGameScene", BuildPlayGameScene);
    }

    static void BuildUIScene()
    {
        // The sound player, which lives through every scene
        if (AudioManger.Instance == null) new GameObject("AudioManger").AddComponent<AudioManger>();
        // The menu's boxes under UIController (from Prefabs.txt) and its cloud background
        GameObject ui = new GameObject("UIController");
        foreach (string box in new[] { "MainInterface", "SigninBox", "ActivityNoticeBox", "SettingBox", "HelpBox", "DuplicateBox", "LevelInfoBox", "LockWuJinBox", "QuitGameBox" })
            AddBox(ui, box);
        AddBox(ui, "UIBG").SetActive(true);
        // The achievement lists (made on waking), then the achievement, shop, hero and wheel boxes; the
        // wheel's script joins it hidden, as its lights are laid out by Init
        new GameObject("AchievementCheckManage").AddComponent<AchievementCheckManage>();
        foreach (string box in new[] { "AchievementBox", "ShopBox", "ModelBox", "NewTurnplateBox" })
            AddBox(ui, box);
        ui.transform.Find("NewTurnplateBox").gameObject.AddComponent<NewTurnplateBoxControl>();
        // the hero box borrows the run's gift and full-level boxes: they keep their state in GameBackClickManage (the
        // menu's back key stays PublicSceneObject's) and read the pay texts' platform
        foreach (string path in new[] { "ModelBox/giftBox", "ModelBox/upgradePart/oneKeyFullLevelBox" })
            ui.transform.Find(path).gameObject.SetActive(false);
        new GameObject("GameBackClickManage").AddComponent<GameBackClickManage>().AndroidBackKeyEnable = false;
        if (PlatformSetting.Instance == null) Object.DontDestroyOnLoad(new GameObject("PlatformSetting").AddComponent<PlatformSetting>());
        // The UI cameras, the back key, then UIController (once every box is under it) and the
        // LoadingPage that survives a run (a root of the run scene, needed here first)
        new GameObject("tk2dUICamera").AddComponent<EventLayerController>();
        new GameObject("DialogCamera").AddComponent<DialogCameraLayerControl>();
        new GameObject("PublicSceneObject").AddComponent<PublicSceneObject>();
        ui.AddComponent<UIController>();
        if (LoadingPage.Instance == null) new GameObject("LoadingPage").AddComponent<LoadingPage>();
    }

    /// <summary>
    /// A menu box from Prefabs.txt as a child of UIController named after its UIBoxType; all but the
    /// main interface start hidden.
    /// </summary>
    public static GameObject AddBox(GameObject ui, string name)
    {
        GameObject box = (GameObject)Object.Instantiate(Resources.Load(name));
        box.name = name;
        box.transform.SetParent(ui.transform, false);
        box.SetActive(name == "MainInterface");
        return box;
    }

    static void BuildPlayGameScene()
    {
        // The run's state, road and item groups, the back key, the in-game UI root (UIManager: the in-game
        // boxes go under it) with the HUD and the tutorial, the player (Prefabs.txt), the cameras, then GameController
        if (AudioManger.Instance == null) new GameObject("AudioManger").AddComponent<AudioManger>();
        new GameObject("GameData").AddComponent<GameData>();
        new GameObject("CreateRoadManage").AddComponent<CreateRoadManage>();
        new GameObject("CreateItemGroupManage").AddComponent<CreateItemGroupManage>();
        new GameObject("GameBackClickManage").AddComponent<GameBackClickManage>();
        GameObject ui = new GameObject("UIManager", typeof(UIManager));
        Child(ui, "PlayerInfo").AddComponent<PlayerInfo>();
        GameObject guide = Child(ui, "NewPlayerGuide");
        Child(guide, "GuideObj").SetActive(false);
        guide.AddComponent<NewPlayerGuide>();
        GameObject player = (GameObject)Object.Instantiate(Resources.Load("Player"));
        player.name = "Player";
        GameObject rig = new GameObject("CameraController");
        rig.AddComponent<CameraController>().player = player.transform;
        rig.AddComponent<TryControlCamera>();
        GameObject mainCamera = new GameObject("MainCamera", typeof(Camera)) { tag = "MainCamera" };
        mainCamera.AddComponent<CameraFollow>().target = player.transform;
        new GameObject("BackgroudCamera", typeof(Camera));
        new GameObject("GameController").AddComponent<GameController>();
        // The curved world's material settings, turning in play (its materials are blank placeholders)
        SettingMaterial curve = new GameObject("SettingMaterial").AddComponent<SettingMaterial>();
        curve.curveMaterials = new[] { new Material() };
        curve.changInPlayMode = true;
        // The prop buttons, pop-ups, collect effects, mission arrows, hurt and monster effects and the shield gift
        // box (hidden) under UIManager; PlayerInfo's HP pips
        foreach (System.Type type in new[] { typeof(PlayerUI), typeof(TipPoolManager), typeof(CollectEffectManager),
            typeof(MissionPromptCheckManager), typeof(HitScreenEffect), typeof(HurtEffect), typeof(ProtectShieldBox) })
            Child(ui, type.Name).AddComponent(type);
        ui.transform.Find("ProtectShieldBox").gameObject.SetActive(false);
        for (int i = 1; i <= 5; i++) Child(PlayerInfo.Instance.hpFront.gameObject, "HP" + i);
        // The in-game boxes under UIManager (children from Prefabs.txt, each script joined while hidden; the
        // resume and pay boxes stay active for their coroutines), the UI camera (click layers) and the pay texts' platform
        foreach (System.Type type in new[] { typeof(PauseBox), typeof(GameResumeBox), typeof(GamePayBox), typeof(GameGiftBox),
            typeof(GameMoneyBox), typeof(GameModelBox), typeof(GameShopBox) })
            AddBox(ui, type.Name).AddComponent(type);
        foreach (string path in new[] { "GameResumeBox/NumberText", "GamePayBox/DiscountGiftBox", "GamePayBox/discountGiftEffect",
            "GameModelBox/upgradePart/gameOneKeyFullLevelBox", "GameResumeBox", "GamePayBox" })
            ui.transform.Find(path).gameObject.SetActive(!path.Contains("/"));
        // The HUD's pause button, after the boxes so that UIManager.Init readies the pause box; its tap
        // (PauseOnClick) goes to its own PauseBox, joined disabled while hidden so that the box's OnEnable (the slide-in,
        // the dimming) never runs on the button
        GameObject pauseBtn = Child(ui, "PauseBtn");
        pauseBtn.SetActive(false);
        pauseBtn.AddComponent<PauseBox>().enabled = false;
        pauseBtn.SetActive(true);
        new GameObject("UICamera", typeof(tk2dCamera)).AddComponent<GameEventLayerController>();
        if (PlatformSetting.Instance == null) Object.DontDestroyOnLoad(new GameObject("PlatformSetting").AddComponent<PlatformSetting>());
        // Under UIManager the goal panel, the goal banner, the revive offer, its guide and the end-of-run screen
        // (from Prefabs.txt, woken then hidden), and the shown score and distance milestones
        foreach (string box in new[] { "MissionState", "ShowMission", "RebornBox", "RebornGuide", "ScoreBox" }) AddBox(ui, box);
        Child(ui, "ScoreCount").AddComponent<tk2dTextMesh>().gameObject.AddComponent<ScoreCount>().MaxScoreIcon.SetActive(false);
        Child(ui, "RunDistance").AddComponent<EasyFontTextMesh>().gameObject.AddComponent<RunDistance>();
    }

    /// <summary>
    /// A new blank child of that name.
    /// </summary>
    public static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }
}
