/// <summary>
/// Its single member is 0, which is also the type's default value.
/// </summary>
public enum WoodleStrangeStyle
{
	WoodleStrange,
}
