using System;
using UnityEngine;

/// <summary>
/// One prop button of the run's UI, showing how many of that prop the player holds.
/// </summary>
public class PropItemData : MonoBehaviour
{
    public void SetNumberText(int number)
    {
        throw new NotImplementedException("part D");
    }
}
