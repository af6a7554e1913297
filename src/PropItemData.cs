using UnityEngine;

/// <summary>
/// One prop button of the run's UI, showing how many of that prop the player holds.
/// </summary>
public class PropItemData : MonoBehaviour
{
    public EasyFontTextMesh numberText;

    public void SetNumberText(int number)
    {
        numberText.text = "X" + number;
    }
}
