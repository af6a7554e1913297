/// <summary>
/// Positive and Back each come with Three and Four, numbered 0 to 3.
/// </summary>
public enum HitStyle
{
	PositiveThree,
	PositiveFour,
	BackThree,
	BackFour,
}
