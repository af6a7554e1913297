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
    }

    static void BuildPlayGameScene()
    {
    }
}
