/// <summary>
/// It has left and right variants, with LeftSuperStrange as 0 and the default.
/// </summary>
public enum SuperStrange
{
	LeftSuperStrange,
	RightSuperStrange,
}
