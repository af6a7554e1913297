/// <summary>
/// Obstacle type that adds nothing and uses ObstacleBase behaviour unchanged.
/// </summary>
public class BridgeObstacle : ObstacleBase
{
	
}
