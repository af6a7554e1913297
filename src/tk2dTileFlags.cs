/// <summary>
/// Only bits 24 to 26 are used, so a combination such as FlipX | Rot90 gives 0x05000000 and leaves
/// the low 24 bits zero.
/// </summary>
[System.Flags]
public enum tk2dTileFlags
{
    None = 0,
    FlipX = 0x01000000,
    FlipY = 0x02000000,
    Rot90 = 0x04000000
}
