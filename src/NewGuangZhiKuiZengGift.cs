using UnityEngine;

public class NewGuangZhiKuiZengGift : PropsBase 
{

    public override void Init()
    {
        base.Init();

        // When GetEveryLevelLiBaoSate returns 1, the gift starts hidden; so it does on a level whose
        // LevelGift is not the level gift (the endless mode plays level 99's row).
        int level = MonoSingletonBase<GameData>.Instance.IsWuJingMode ? 99 : SingletonBase<PlayerData>.Instance.GetSelectedLevel();
        if (SingletonBase<PlayerData>.Instance.GetEveryLevelLiBaoSate() == 1 || !LevelData.Instance.GetIsShowLevelGift(level)
            || LevelData.Instance.GetIsShowProtectShieldGift(level))
        {
            HideObj();
        }
    }

    public override void GetItem()
    {
        GamePayBox.Instance.Show(true);

        HideObj();
    }

    public override void PlayItemAnimation()
    {
    }

    public override void Reset()
    {
        // A gift hidden by Init or by pickup skips base Reset.
        if (gameObject.activeSelf)
            base.Reset();
    }
}
