/*
 * Pickup for four item types, each tied to one model kind: if the selected model's kind matches,
 * the item adds 10 energy, otherwise 1000 score with a score tip. The particle and sound play for
 * every type, two types also bump collection counters, and the object then hides. Reset stops and
 * hides the particle before the base reset.
 */
using UnityEngine;

public class NewAddEnlagerItem : PropsBase 
{

    public override void Init()
    {
        base.Init();
    }

    public ParticleSystem particle;

    public override void GetItem()
    {
        // These play before the type check, so they fire even when the reward turns out to be
        // energy.
        PlayerController.Instance.PlayGetScoreParticle();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetJifen);

        if (itemType == ItemType.AoteJieZi)
        {
            // Kinds pair up as AoteJieZi 2, AoteWangGuan 3, AoteYanJing 4, AoteHuiZhang 5; e.g.
            // AoteYanJing picked with a kind-4 model gives energy and shows no score tip.
            if (IDTool.GetModleKind(SingletonBase<PlayerData>.Instance.GetSelectedModel()) == 2)
            {
                MonoSingletonBase<GameData>.Instance.CurEnergyNum += 10;
            }
            else
            {
                MonoSingletonBase<GameData>.Instance.ScoreCount += 1000;
                TipPoolManager.Instance.StringShow(TipType.Score, 1000);
            }
        }
        else if (itemType == ItemType.AoteWangGuan)
        {
            if (IDTool.GetModleKind(SingletonBase<PlayerData>.Instance.GetSelectedModel()) == 3)
            {
                MonoSingletonBase<GameData>.Instance.CurEnergyNum += 10;
            }
            else
            {
                MonoSingletonBase<GameData>.Instance.ScoreCount += 1000;
                TipPoolManager.Instance.StringShow(TipType.Score, 1000);
            }

            // Counted whatever the model kind, unlike the energy or score reward above.
            MonoSingletonBase<GameData>.Instance.CollectionWanGuanCount++;
        }
        else if (itemType == ItemType.AoteYanJing)
        {
            if (IDTool.GetModleKind(SingletonBase<PlayerData>.Instance.GetSelectedModel()) == 4)
            {
                MonoSingletonBase<GameData>.Instance.CurEnergyNum += 10;
            }
            else
            {
                MonoSingletonBase<GameData>.Instance.ScoreCount += 1000;
                TipPoolManager.Instance.StringShow(TipType.Score, 1000);
            }
        }
        else if (itemType == ItemType.AoteHuiZhang)
        {
            if (IDTool.GetModleKind(SingletonBase<PlayerData>.Instance.GetSelectedModel()) == 5)
            {
                MonoSingletonBase<GameData>.Instance.CurEnergyNum += 10;
            }
            else
            {
                MonoSingletonBase<GameData>.Instance.ScoreCount += 1000;
                TipPoolManager.Instance.StringShow(TipType.Score, 1000);
            }

            MonoSingletonBase<GameData>.Instance.CollectionHuiZhangCount++;
        }

        // Hides the pickup for any item type, including one that no branch handles.
        HideObj();
    }

    public override void PlayItemAnimation()
    {
        particle.gameObject.SetActive(true);
        particle.Play();
    }

    public override void Reset()
    {
        particle.Stop();
        particle.gameObject.SetActive(false);

        base.Reset();
    }

    
}
