/*
 * Obstacle that, once PlayItemAnimation runs, moves itself every frame and honks if it is a car or
 * a bus.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 运动障碍物
/// </summary>
public class MovingObstacle : ObstacleBase {

	private float speed = 25f;
	private Vector3 runDirect = Vector3.back;

	public override void PlayItemAnimation () {
		StartCoroutine(MovingItem());

		if(itemType == ItemType.MovingCar)
		{
			AudioManger.Instance.PlaySound(AudioManger.SoundName.CarHorn);
		}
		else if(itemType == ItemType.MovingBus)
		{
			AudioManger.Instance.PlaySound(AudioManger.SoundName.BusHorn);
		}
	}

    private IEnumerator MovingItem() {
        while (gameObject.activeInHierarchy) {
            // Movement freezes while the game is paused, not yet running or the player is dead.
            // The outer loop ends once the object goes inactive.
            while (MonoSingletonBase<GameData>.Instance.IsPause
                || MonoSingletonBase<GameData>.Instance.isStartRun == false
                || MonoSingletonBase<GameData>.Instance.IsDead == true)
                yield return 0;
            // Translate works in local space by default, so at 60 fps the object moves about 0.42
            // units back per frame.
            transform.Translate(runDirect * speed * Time.deltaTime);
            yield return 0;
        }
    }
}
