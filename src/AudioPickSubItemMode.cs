/// <summary>
/// Numbers are not explicit, so Disabled is 0 and the default, and StartLoopSequenceWithFirst is 7.
/// Inserting a member shifts every later one.
/// </summary>
public enum AudioPickSubItemMode
{
    /// <summary>
    /// 禁用一个或多个子音频
    /// </summary>
    Disabled,

    /// <summary>
    /// 随机挑选一个子音频
    /// </summary>
    Random,

    /// <summary>
    /// 随机挑选一个子音频，但不与上一次相同
    /// </summary>
    RandomNotSameTwice,

    /// <summary>
    /// 按顺序循环各子音频
    /// </summary>
    Sequence,

    /// <summary>
    /// 按从未播放的音频列表中随机选择播放
    /// </summary>
    SequenceWithRandomStart,

    /// <summary>
    /// 同时播放所有子音频
    /// </summary>
    AllSimultaneously,

    /// <summary>
    /// 同时播放 2 个子音频
    /// </summary>
    TwoSimultaneously,

    /// <summary>
    /// 循环播放所有子音频
    /// </summary>
    StartLoopSequenceWithFirst,
}
