/// <summary>
/// Its four members, Left through Roll, are implicitly numbered 0 to 3.
/// </summary>
public enum GuideType
{
    Left,
    Right,
    Jump,
    Roll,
}
