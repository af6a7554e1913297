/// <summary>
/// It has two members: DingBan is 0 and the default, and Cabinet is 1.
/// </summary>
public enum OtherStyle
{
	DingBan,
	Cabinet,
}
