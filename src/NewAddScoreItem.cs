/*
 * Score pickup whose amount depends on its type, with counters for some types. NengLiangDou
 * differs: it adds 1 energy and no score, plays its own particle and sound, and skips the shared
 * score feedback that the other types get. The animation and particle are optional and
 * null-checked both when playing and when resetting.
 */
using UnityEngine;

public class NewAddScoreItem : PropsBase 
{
    /// <summary>
    /// Assigned in each handled branch: MangGuo 10, ChengZi 200, CaiSeXing 500, the two ring types
    /// 1000, NengLiangDou 0.
    /// </summary>
    int num;

    public Animation anim;
    public ParticleSystem particle;

    public override void Init()
    {
        base.Init();
    }

    public override void GetItem()
    {
        if(itemType == ItemType.MangGuo)
        {
            num = 10;

        }
        else if (itemType == ItemType.ChengZi)
        {
            num = 200;
        }
        else if (itemType == ItemType.CaiSeXing)
        {
            MonoSingletonBase<GameData>.Instance.CaiXingCount++;
            num = 500;
        }
        else if (itemType == ItemType.NengLiangDou)
        {
            PlayerController.Instance.PlayGetNLDouParticle();
            AudioManger.Instance.PlaySound(AudioManger.SoundName.GetPower);
            num = 0;

            MonoSingletonBase<GameData>.Instance.NnengLiangDouCount++;
            MonoSingletonBase<GameData>.Instance.CurEnergyNum += 1;

            // The red charge effect appears only on high quality and while the player is not
            // enlarged.
            if (QualitySetting.IsHighQuality && MonoSingletonBase<GameData>.Instance.CurPlayerState != PlayerState.Enlarge)
            {
                TipPoolManager.Instance.SpawnChongNeng(TipPoolManager.CNParticleType.Red);
            }
        }
        else if (itemType == ItemType.ChaoRenJieZhi)
        {
            num = 1000;

            MonoSingletonBase<GameData>.Instance.ChaoRenJieZhiCount++;
        }
        else if (itemType == ItemType.SaiWenJieZhi)
        {
            num = 1000;

            MonoSingletonBase<GameData>.Instance.SaiWenJieZhiCount++;
        }

        // Adds 0 for NengLiangDou, leaving the score unchanged for it.
        MonoSingletonBase<GameData>.Instance.ScoreCount += num;

        // Skipped for NengLiangDou, which already played its own particle and sound above.
        if (itemType != ItemType.NengLiangDou)
        {
            AudioManger.Instance.PlaySound(AudioManger.SoundName.GetJifen);
            PlayerController.Instance.PlayGetScoreParticle();
            TipPoolManager.Instance.StringShow(TipType.Score, num);
        }

        HideObj();
    }

    public override void PlayItemAnimation()
    {
        if(anim != null)
            anim.Play();
        if (particle != null)
        {
            particle.gameObject.SetActive(true);
            particle.Play();
        }
    }

    public override void Reset()
    {
        if (anim != null)
            anim.Stop();

        if (particle != null)
        {
            particle.Stop();
            particle.gameObject.SetActive(false);
        }

        base.Reset();
    }
}
