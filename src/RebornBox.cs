using System;
using UnityEngine;

public class RebornBox : MonoBehaviour
{
    public static RebornBox Instance;

    public EasyFontTextMesh HintText;
}
