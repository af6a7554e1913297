using UnityEngine;

/// <summary>
/// The menu's back key: while the menu accepts it, the current box steps back (on the main
/// interface: the quit box).
/// </summary>
public class PublicSceneObject : MonoBehaviour
{
    // Off while loading or while a box must not be left.
    public static bool IsReceiveAndroidBackKeyEvent;

    void Update()
    {
        if (IsReceiveAndroidBackKeyEvent && Input.GetKeyDown(KeyCode.Escape))
        {
            UIController.Instance.Back();
        }
    }
}
