// Stand-in for the audio toolkit's AudioController: there is no sound device, so it records what would play.
using System.Collections.Generic;

public class AudioController : SingletonMonoBehaviour<AudioController>
{
    /// <summary>Every sound Play was asked for, in order (music not included).</summary>
    public readonly List<string> soundsPlayed = new List<string>();
    /// <summary>Sounds played and not stopped yet (there are no clip lengths here).</summary>
    public readonly List<string> playing = new List<string>();
    /// <summary>The music playing (paused or not), null when none.</summary>
    public string currentMusic;
    public bool musicPaused;
    public bool initialized;

    /// <summary>Loads the audio categories and items in the toolkit; here it only marks the controller ready.</summary>
    public void InitializeAudioItems() { initialized = true; }

    public static void Play(string audioID)
    {
        AudioController c = Instance;
        c.soundsPlayed.Add(audioID);
        if (!c.playing.Contains(audioID)) c.playing.Add(audioID);
    }

    /// <summary>Stops the sound; false if it was not playing.</summary>
    public static bool Stop(string audioID) { return Instance.playing.Remove(audioID); }

    public static void PlayMusic(string audioID)
    {
        Instance.currentMusic = audioID;
        Instance.musicPaused = false;
    }

    /// <summary>False if no music was playing.</summary>
    public static bool StopMusic()
    {
        bool was = Instance.currentMusic != null;
        Instance.currentMusic = null;
        Instance.musicPaused = false;
        return was;
    }

    public static void PauseMusic() { if (Instance.currentMusic != null) Instance.musicPaused = true; }

    public static void UnpauseMusic() { Instance.musicPaused = false; }
}
