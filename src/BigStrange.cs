/// <summary>
/// Its seven members are numbered implicitly from 0, with FrontBigStrange as the default.
/// </summary>
public enum BigStrange
{
    FrontBigStrange,
    BackBigStrange,
    StaticBigStrange,
    CrossBigStrange,
    RightCrossStrange,
    InteractStrange,
    JumpStrange,
}
