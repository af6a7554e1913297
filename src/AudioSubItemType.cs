/// <summary>
/// Clip is 0, so an unset field means Clip.
/// </summary>
public enum AudioSubItemType
{
    /// <summary>
    /// 表示当前音频文件为声音剪辑
    /// </summary>
    Clip,

    /// <summary>
    /// 表示当前音频文件为音频项
    /// </summary>
    Item,
}
