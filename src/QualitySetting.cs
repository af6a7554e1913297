using System;

/// <summary>
/// Graphics quality, decided once at loading. The plain setting is the environment variable
/// GAME_QUALITY: "low" picks low quality, anything else (or none) high.
/// </summary>
public static class QualitySetting
{
    public static bool IsHighQuality { get; private set; } = true;

    public static void Init()
    {
        string setting = Environment.GetEnvironmentVariable("GAME_QUALITY");
        IsHighQuality = !string.Equals(setting, "low", StringComparison.OrdinalIgnoreCase);
    }
}
