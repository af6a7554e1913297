using System;
using UnityEngine;

public class ProtectShieldBox : MonoBehaviour
{
    public static ProtectShieldBox Instance;

    public void Show()
    {
        throw new NotImplementedException("part D");
    }
}
