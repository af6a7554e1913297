using System;
using UnityEngine;

public class PublicSceneObject : MonoBehaviour
{
    public static bool IsReceiveAndroidBackKeyEvent;
}
