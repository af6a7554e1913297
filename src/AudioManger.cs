using System;
using UnityEngine;

public class AudioManger : MonoBehaviour
{
    public static AudioManger Instance;

    public enum SoundName
    {
        CloseBtClick,
        ButtonClick,
        CashMachine,
        Hit,
        BigHit,
        Get,
        CountDown,
        FireWorkLoop,
        Magnet,
        AotemanModelBox,
        AotemanSaySix,
        ShockWave,
        Blink,
        BattleHeigh,
        AotemanSayOne,
        AotemanSayTwo,
        AotemanSayThree,
        AotemanSayFour,
        AotemanSayFive,
        CarHorn,
        BusHorn,
        GetPacket,
        GetSycee,
        GetJifen,
        GetPower,
        ClickError,
        UpdateUI,
        RockRoll,
        CoinCollision,
        MagnetBlink,
    }

    public void PlaySound(SoundName name)
    {
        throw new NotImplementedException("part C");
    }

    public void StopSound(SoundName name)
    {
        throw new NotImplementedException("part C");
    }

    public void PauseMusic()
    {
        throw new NotImplementedException("part C");
    }

    public void UnPauseMusic()
    {
        throw new NotImplementedException("part C");
    }

    public void StopMusic()
    {
        throw new NotImplementedException("part C");
    }
}
