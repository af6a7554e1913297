using UnityEngine;

/// <summary>
/// Analytics events. There is no analytics service here: an event is written to the log.
/// </summary>
public class CollectInfoEvent
{
    /// <summary>
    /// Names ending in "_" take a count after them (Purchase_Gold_5500).
    /// </summary>
    public enum EventType
    {
        Purchase_light_,
        Upgrade_aoteman,
        OneKeyFullLevel_aoteman,
        Purchase_DoubleCoin_forever,
        Purchase_Gold_,
        Purchase_Jewel_,
    }

    /// <summary>
    /// args are the event's attributes as name, value pairs.
    /// </summary>
    public static void SendEvent(EventType type, params string[] args)
    {
        Debug.Log("CollectInfoEvent " + type + " " + string.Join(" ", args));
    }

    public static void SendEventWithCount(EventType type, string count, params string[] args)
    {
        Debug.Log("CollectInfoEvent " + type + count + " " + string.Join(" ", args));
    }
}
