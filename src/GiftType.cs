/// <summary>
/// Explicit values run from 1 to 4, so zero matches no gift member.
/// </summary>
public enum GiftType
{
    GoldenGift = 1,
    JewelGift = 2,
    NewPlayerGift = 3,
    OnlineGift = 4,
}
