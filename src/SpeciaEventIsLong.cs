public class SpeciaEventIsLong : PropsBase {

	/// <summary>
	/// Picked up after an event's start: its banner holds long (SpecialEventsItem); SpeciaEventLeave clears it.
	/// </summary>
	public override void GetItem () {
		MonoSingletonBase<GameData>.Instance.isSpecialEventLong = true;
	}

	public override void Reset () {
		base.Reset ();
	}

}
