using System;
using UnityEngine;

public class SigninBox : MonoBehaviour
{
    public static SigninBox Instance;

    [HideInInspector]
    public bool isSignin;

    public void Show()
    {
        throw new NotImplementedException("part G");
    }
}
