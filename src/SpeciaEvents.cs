/// <summary>
/// Collecting this item shows the special-event text for its type.
/// </summary>
public class SpeciaEvents : PropsBase {

	public override void GetItem ()	{
		TipPoolManager.Instance.ShowSpecialEventsText(itemType);
	}
}
