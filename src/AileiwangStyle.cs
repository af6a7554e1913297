/// <summary>
/// It has two implicit values: Left is 0 and the default, and In is 1.
/// </summary>
public enum AileiwangStyle
{
    Left,
    In,
}
