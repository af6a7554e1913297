/// <summary>
/// Get is 0 and the default; Defualt, spelled as it stands, is 2.
/// </summary>
public enum GetBuyItemType
{
    Get,

    Buy,

    Defualt,
}
