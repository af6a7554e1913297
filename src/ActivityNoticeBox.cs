using System;
using UnityEngine;

public class ActivityNoticeBox : MonoBehaviour
{
    public static ActivityNoticeBox Instance;

    [HideInInspector]
    public bool isNeedToShow;
}
