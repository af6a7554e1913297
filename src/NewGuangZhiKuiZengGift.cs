using UnityEngine;

public class NewGuangZhiKuiZengGift : PropsBase 
{

    public override void Init()
    {
        base.Init();

        // When GetEveryLevelLiBaoSate returns 1, the gift starts hidden.
        if (SingletonBase<PlayerData>.Instance.GetEveryLevelLiBaoSate() == 1)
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
