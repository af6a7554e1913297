/*
 * On player contact, plays a sound, despawns this gift into the item pool, opens the pay box and
 * pauses the game.
 */
using UnityEngine;
using PathologicalGames;
 
public class ItemGift : MonoBehaviour {

	SpawnPool itemPool;

	void OnTriggerEnter(Collider col) {
		if(col.CompareTag("Player")){
			AudioManger.Instance.PlaySound(AudioManger.SoundName.Blink);
			if(itemPool==null){
				itemPool = PoolManager.Pools["ItemPool"];
			}
			itemPool.Despawn(transform);
			GamePayBox.Instance.Show(true);
			MonoSingletonBase<GameData>.Instance.IsPause = true;
		}
	}
}
