/*
 * Coin pickup that adds coins by type, scaled by the coin multiplier, counts the pickup and shows
 * a golden tip with the amount. HongBao gives 5 and YuanBao 50 per multiplier unit, each with its
 * own sound.
 */
using UnityEngine;

public class NewAddCoinItem : PropsBase 
{
    /// <summary>
    /// Kept as a float so the multiplied amount is added unrounded; the tip shows it cast to int,
    /// which truncates.
    /// </summary>
    float num;

    public Animation anim;

    public override void Init()
    {
        base.Init();
    }

    public override void GetItem()
    {
        PlayerController.Instance.PlayGetNewPropParticle();

        if (itemType == ItemType.HongBao)
        {
            // Example: with CoinMultiple 2 a HongBao adds 10 coins and a YuanBao 100.
            num = MonoSingletonBase<GameData>.Instance.CoinMultiple * 5;
            AudioManger.Instance.PlaySound(AudioManger.SoundName.GetPacket);

            MonoSingletonBase<GameData>.Instance.CollectionHongBaoCount ++;
        }
        else if (itemType == ItemType.YuanBao)
        {
            num = MonoSingletonBase<GameData>.Instance.CoinMultiple * 50;
            AudioManger.Instance.PlaySound(AudioManger.SoundName.GetSycee);
            MonoSingletonBase<GameData>.Instance.CollectionYuanBaoCount ++;
        }

        HideObj();
        MonoSingletonBase<GameData>.Instance.CollectCoin += num;

        TipPoolManager.Instance.StringShow(TipType.Golden, (int)num);
    }

    public override void PlayItemAnimation()
    {
        if(anim != null)
            anim.Play(); 
    }

     public override void Reset()
    {
        base.Reset();

        if (anim != null)
            anim.Stop();
    }
}
