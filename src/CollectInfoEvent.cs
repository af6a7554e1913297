using System;
using UnityEngine;

public class CollectInfoEvent
{
    public enum EventType
    {
        Purchase_light_,
        Upgrade_aoteman,
        OneKeyFullLevel_aoteman,
        Purchase_DoubleCoin_forever,
        Purchase_Gold_,
        Purchase_Jewel_,
    }

    public static void SendEvent(EventType type, params string[] args)
    {
        throw new NotImplementedException("part F");
    }

    public static void SendEventWithCount(EventType type, string count, params string[] args)
    {
        throw new NotImplementedException("part F");
    }
}
