using UnityEngine;

public class NewHuDunGift : PropsBase 
{

    public override void Init()
    {
        base.Init();

        // When GetEveryLevelLiBaoSate returns 1, the gift starts hidden; so it does on a level whose
        // LevelGift is not the shield gift (the endless mode plays level 99's row).
        int level = MonoSingletonBase<GameData>.Instance.IsWuJingMode ? 99 : SingletonBase<PlayerData>.Instance.GetSelectedLevel();
        if (SingletonBase<PlayerData>.Instance.GetEveryLevelLiBaoSate() == 1 || !LevelData.Instance.GetIsShowProtectShieldGift(level))
        {
            HideObj();
        }
    }

    public override void GetItem()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.Blink);
        // IsAppearLiBao is set before the shield box opens.
        MonoSingletonBase<GameData>.Instance.IsAppearLiBao = true;
        ProtectShieldBox.Instance.Show();
        HideObj();
    }

    public override void PlayItemAnimation()
    {
    }

    public override void Reset()
    {
        // Hidden gifts skip base Reset, so they stay hidden.
        if (gameObject.activeSelf)
            base.Reset();
    }
}
