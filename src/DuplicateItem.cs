/*
 * Fills one level entry in a level list and handles taps on it. Init stores the level id and star
 * count, and looks up the level's power cost, icon and name. It then picks one of three looks by
 * comparing the id with the player's current challenge level: below, equal or above.
 * ChangeChallenge shows one marker from itemChallenge and turns on only that marker's parent
 * collider. OnClick uses the cost that Init stored, so Init must run first.
 */
using UnityEngine;

public class DuplicateItem : MonoBehaviour {
    public Transform itemIcon;
    public Transform itemStars;
    public EasyFontTextMesh itemLevelId;
    public EasyFontTextMesh itemLevelName;
    public EasyFontTextMesh itemExpendPower;
    public GameObject[] itemChallenge;
    public tk2dSprite iconBG;

    private int ThisLevelId;
    private int stars;
    private int thisLevelStrength;

    public void Init(int levelid, int star)
    {
        ThisLevelId = levelid;
        stars = star;
        thisLevelStrength = LevelData.Instance.GetExpendPower(ThisLevelId);

        // Star children whose index is below the star count are shown. With star 2 and three
        // children, children 0 and 1 show and child 2 hides.
        for (int i = 0; i < itemStars.childCount; i++)
        {
            if (i < stars)
            {
                itemStars.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                itemStars.GetChild(i).gameObject.SetActive(false);
            }
        }

        itemIcon.GetComponent<tk2dSprite>().SetSprite(
            MissionData.Instance.GetMissionIcon(
            LevelData.Instance.GetMissionId(ThisLevelId)
            ));

        itemLevelId.text = "第" + ThisLevelId + "关";
        itemLevelName.text = LevelData.Instance.GetName(ThisLevelId);

        itemExpendPower.text = thisLevelStrength.ToString();
        // A level below the current challenge level gets marker 2. For level 5 with current level
        // 7, this branch runs.
        if (levelid < PlayerData.Instance.GetCurrentChallengeLevel())
        {
            ChangeChallenge(2);
            iconBG.SetSprite("level_icon_bg_3");
            itemLevelId.FontColorBottom = new Color(131f / 256f, 246f / 256f, 0, 1);
            itemLevelId.FontColorTop = new Color(131f / 256f, 246f / 256f, 0, 1);
            itemLevelId.OutlineColor = new Color(52f / 256, 135f / 256f, 13f / 256f);
        }
        else if( levelid == PlayerData.Instance.GetCurrentChallengeLevel())
        {
            ChangeChallenge(1);
            iconBG.SetSprite("level_icon_bg");
            itemLevelId.FontColorBottom = new Color(242f / 256, 182f / 256f, 86f / 256);
            itemLevelId.FontColorTop = new Color(242f / 256, 182f / 256f, 86f / 256);
            itemLevelId.OutlineColor = new Color(103f / 256f, 43f / 256, 15f / 256);
        }
        else
        {
            ChangeChallenge(0);
            iconBG.SetSprite("level_icon_bg_2");
            itemLevelId.FontColorBottom = new Color(125f / 256f, 172f/256f, 253f/256);
            itemLevelId.FontColorTop = new Color(125f / 256f, 172f / 256f, 253f / 256);
            itemLevelId.OutlineColor = new Color(18f / 256f, 44f / 256f, 91f / 256);
        }
    }
    /// <summary>
    /// Gives the entry the same look as the equal-level branch of Init, without reloading any level
    /// data.
    /// </summary>
    public void SetCurrentChange()
    {
        ChangeChallenge(1);
        iconBG.SetSprite("level_icon_bg");
        itemLevelId.FontColorBottom = new Color(242f / 256, 182f / 256f, 86f / 256);
        itemLevelId.FontColorTop = new Color(242f / 256, 182f / 256f, 86f / 256);
        itemLevelId.OutlineColor = new Color(103f / 256f, 43f / 256, 15f / 256);
    }
    /// <summary>
    /// Hides every marker and disables every parent collider first. For index 1 or 2 it then
    /// re-enables only that marker's parent collider, while index 0 leaves all colliders off. The
    /// array needs at least index + 1 elements.
    /// </summary>
    private void ChangeChallenge(int index)
    {
        for (int i = 0; i < itemChallenge.Length; i++)
        {
            itemChallenge[i].SetActive(false);
         itemChallenge[i].transform.parent.GetComponent<Collider>().enabled = false;
        }
        if (index > 0)
        {
            itemChallenge[index].transform.parent.GetComponent<Collider>().enabled = true;
        }
        itemChallenge[index].SetActive(true);
    }
    public void OnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        int hasStrength = PlayerData.Instance.GetStrength();

        // A player with less strength than the stored cost never has the level selected. Equal
        // strength is enough.
        if (hasStrength < thisLevelStrength)
        {
            DuplicateBoxManage.Instance.AddStrengthBtn();
        }
        else
        {
            PlayerData.Instance.SetSelectedLevel(ThisLevelId);
            UIController.Instance.Show(UIBoxType.LevelInfoBox);
        }
    }
}
