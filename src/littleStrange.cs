/// <summary>
/// Its five members are implicitly 0 to 4, with FrontLittleStrange as the default.
/// </summary>
public enum littleStrange
{
    FrontLittleStrange,
    BackLittleStrange,
    CrossLittleStrange,
    RightLittleStrange,
    ActionLittleStrange,
}
