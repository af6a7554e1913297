/// <summary>
/// Obstacle whose pickup is skipped while the player rolls, otherwise handled by the base.
/// </summary>
public class CrossStone : ObstacleBase
{
	public override void GetItem()
	{
		if (GameData.Instance.CurPlayerState == PlayerState.Roll)
			return;

		base.GetItem();
	}
}
