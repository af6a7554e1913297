/// <summary>
/// Yellow and green each come in plain and Lader variants, numbered 0 to 3.
/// </summary>
public enum CaoDuiStyle
{
    YellowCaoDui,
    YellowLaderCaoDui,
    GreenCaoDui,
    GreenLaderCaoDui,
}
