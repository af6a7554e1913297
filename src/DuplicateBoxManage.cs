using System;
using UnityEngine;

public class DuplicateBoxManage : MonoBehaviour
{
    public static DuplicateBoxManage Instance;

    public void AddStrengthBtn()
    {
        throw new NotImplementedException("part G");
    }
}
