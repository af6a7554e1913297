/*
 * Shows one award entry by writing the count as text and switching the icon sprite by name.
 */
using UnityEngine;

public class AchievementAwardItem : MonoBehaviour
{
    public tk2dSprite iconSprite;
    public tk2dTextMesh numText;

    public void InitItem(int count,string iconName)
    {
        numText.text = count.ToString();
        iconSprite.SetSprite(iconName);
    }

}
