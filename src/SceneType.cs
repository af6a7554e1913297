/// <summary>
/// City is 0 and the default, and Outskirts is 2.
/// </summary>
public enum SceneType
{
    /// <summary>
    /// 城市
    /// </summary>
    City,

    /// <summary>
    /// 森林
    /// </summary>
    Forest,

    /// <summary>
    /// 郊区
    /// </summary>
    Outskirts
}
