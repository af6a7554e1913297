using System;
using UnityEngine;

public class SettingBoxControl : MonoBehaviour
{
    public static SettingBoxControl Instance;

    public void SetBtEnable()
    {
        throw new NotImplementedException("part G");
    }
}
