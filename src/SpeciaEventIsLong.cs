public class SpeciaEventIsLong : PropsBase {

	/// <summary>
	/// Picking this up has no effect; only the pool reset runs.
	/// </summary>
	public override void GetItem () {
	}

	public override void Reset () {
		base.Reset ();
	}

}
