/*
 * Coin pickup that plays the player's particle and a sound, adds to the collected coins, hides
 * itself, and on high quality shows a UI coin effect.
 */
using UnityEngine;
using PathologicalGames;

public class Coin : PropsBase
{
    SpawnPool itemPool;

    public override void Init()
    {
        base.Init();
    }

    public override void GetItem()
    {
        PlayerController.Instance.PlayGetCoinParticle();
        // Each coin adds the current multiplier, e.g. a multiplier of 3 adds 3.
        GameData.Instance.CollectCoin += GameData.Instance.CoinMultiple * 1;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.Get);
        HideObj();
        if (QualitySetting.IsHighQuality)
        {
            CollectEffectManager.Instance.Place("UICoin", new Vector3(47, 375, 0));
        }
    }

    public override void PlayItemAnimation()
    {
        GetComponent<Animation>().Play();
    }

    public override void Reset()
    {
        base.Reset();
        GetComponent<Animation>().Stop();
    }

}
