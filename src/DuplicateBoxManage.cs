using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// The level list of the level mode (XunBao): one DuplicateItem per level, refreshed with the saved
/// stars and the current challenge level each time it opens, and the player's strength.
/// </summary>
public class DuplicateBoxManage : UIBoxBase
{
    public static DuplicateBoxManage Instance;

    public Transform itemContainer;
    public tk2dTextMesh strengthText;
    public int levelCount = 3;

    private float itemSpace = 220f;
    private float playTime = 0.3f;
    private Vector3 hidePos = new Vector3(1000, 0, 0);

    void Awake()
    {
        Instance = this;
    }

    public override void Init()
    {
        Object itemObj = Resources.Load("UIScene/DuplicateItem");
        for (int level = 1; level <= levelCount; level++)
        {
            Transform item = ((GameObject)Instantiate(itemObj)).transform;
            item.parent = itemContainer;
            item.name = "Item" + level;
            item.localPosition = new Vector3((level - (levelCount + 1) / 2f) * itemSpace, 0, 0);
        }
    }

    // Shown again while open (back from the shop or a level's details), it stays in place.
    public override void Show()
    {
        for (int level = 1; level <= levelCount; level++)
        {
            itemContainer.Find("Item" + level).GetComponent<DuplicateItem>().Init(level, PlayerData.Instance.GetLevelStarState(level));
        }
        strengthText.text = PlayerData.Instance.GetStrength().ToString();
        if (!gameObject.activeSelf)
        {
            transform.localPosition = hidePos;
            gameObject.SetActive(true);
        }
        HOTween.Kill(transform);
        HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", Vector3.zero).Ease(EaseType.EaseOutBack));
    }

    public override void Hide()
    {
        UIController.Instance.Hide(UIBoxType.DuplicateBox);
        HOTween.Kill(transform);
        HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", hidePos).Ease(EaseType.EaseInBack).OnComplete(HideCall));
    }

    public override void Back()
    {
        if (HOTween.IsTweening(transform))
            return;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }

    void HideCall()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Not enough strength: the shop opens on top, and its close brings the list back.
    /// </summary>
    public void AddStrengthBtn()
    {
        ShopManage.Instance.SetBackType(UIBoxType.DuplicateBox);
        UIController.Instance.Show(UIBoxType.ShopBox);
    }
}
