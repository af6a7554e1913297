/// <summary>
/// Its five bus styles are numbered 0 to 4, with NoMoveBus as the default.
/// </summary>
public enum busStyle
{
    NoMoveBus,
    LadderBus,
    MoveBus,
    CrossBus,
    RotateBus,
}
