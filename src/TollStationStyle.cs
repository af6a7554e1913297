/// <summary>
/// It has two members: RightTollStation is 0 and the default, and MidTollStation is 1.
/// </summary>
public enum TollStationStyle
{
	RightTollStation,
	MidTollStation,
}
