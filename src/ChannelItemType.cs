/// <summary>
/// BaiDu is 0 and the default value, and Other is 1.
/// </summary>
public enum ChannelItemType
{
    BaiDu,

    Other,
}
