public enum PlayerState
{
    /// <summary>
    /// Null is 0 and the default. PreSpringJump (3) comes before SpringJump (4), but PreFly (6)
    /// comes after Fly (5).
    /// </summary>
    Null,

    /// <summary>
    /// 滚
    /// </summary>
    Roll,

    /// <summary>
    /// 跳
    /// </summary>
    Jump,

    /// <summary>
    /// 预弹簧跳
    /// </summary>
    PreSpringJump,

    /// <summary>
    /// 弹簧跳
    /// </summary>
    SpringJump,

    /// <summary>
    /// 飞
    /// </summary>
    Fly,

    /// <summary>
    /// 预飞
    /// </summary>
    PreFly,

    /// <summary>
    /// 巨大
    /// </summary>
    Enlarge,

    /// <summary>
    /// Running normally, as Null: the name MissionState uses.
    /// </summary>
    Normal = Null,

    /// <summary>
    /// Running normally, as Null: the name PlayerInfo uses.
    /// </summary>
    PLAY = Null
}
