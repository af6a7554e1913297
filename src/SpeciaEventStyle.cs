/// <summary>
/// Its four styles run implicitly from Award as 0 to Boss as 3.
/// </summary>
public enum SpeciaEventStyle
{
	Award,
	HighDifficult,
	Strange,
	Boss,
}
