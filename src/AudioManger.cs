/*
 * Plays scene music and sound effects through AudioController, following the player's saved
 * settings. Start plays the first scene's track. The object persists, so OnLevelWasLoaded starts
 * each later scene's track. Sounds play only while the sound setting is on.
 */
using UnityEngine;

public class AudioManger : MonoBehaviour
{
    public static AudioManger Instance;

    /// <summary>
    /// Each member is passed to AudioController as its text, so renaming a member changes which
    /// sound it asks for.
    /// </summary>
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

    void Awake()
    {
        // One AudioManger lives through every scene, with the audio library beside it.
        Instance = this;
        DontDestroyOnLoad(gameObject);
        gameObject.AddComponent<AudioController>();
    }

    void Start()
    {
        PlaySceneMusic();
    }

    void OnLevelWasLoaded()
    {
        PlaySceneMusic();
    }

    // Each scene has its music, named after the scene; switched off, it waits paused.
    void PlaySceneMusic()
    {
        AudioController.PlayMusic(Application.loadedLevelName + "Music");
        if (!SingletonBase<PlayerData>.Instance.GetMusicState())
        {
            AudioController.PauseMusic();
        }
    }

    public void PlaySound(SoundName name)
    {
        if (SingletonBase<PlayerData>.Instance.GetSoundState())
        {
            AudioController.Play(name.ToString());
        }
    }

    public void StopSound(SoundName name)
    {
        // Unlike PlaySound, stopping does not check the sound setting.
        AudioController.Stop(name.ToString());
    }

    public void PauseMusic()
    {
        AudioController.PauseMusic();
    }

    public void UnPauseMusic()
    {
        // While music is off, the paused track stays paused; turning music on must call this again
        // to hear it.
        if (SingletonBase<PlayerData>.Instance.GetMusicState())
        {
            AudioController.UnpauseMusic();
        }
    }

    public void StopMusic()
    {
        AudioController.StopMusic();
    }
}
