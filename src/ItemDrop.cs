/*
 * Spawns item icons in UI space from the "ItemPool" pool, at points projected from the game scene,
 * and counts five kinds of collected QiXi items in GameData. Start stores the static Instance and
 * fetches the pool, so PlaceItem needs Start to have run first. Placement maps each drop type to a
 * pooled prefab name.
 */
using UnityEngine;
using PathologicalGames;

public class ItemDrop : MonoBehaviour {

	public static ItemDrop Instance;

	public PathologicalGames.SpawnPool itemPool;

	public Camera sceneCamera;

	public Camera uiCarema;

	public Vector3 playerPlanePos;

	void Start() {
		Instance= this;
		itemPool = PoolManager.Pools ["ItemPool"];

		playerPlanePos = new Vector3(-195,350,0);
	}

	/// <summary>
	/// Places the item.
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="pos">Position.</param>
	public Transform PlaceItem(ItemDropType type, Vector3 pos) {
		// The scene camera turns the world point into screen pixels, and the UI camera turns those
		// pixels back into a world point in its own space.
		Vector3 screenPos = sceneCamera.WorldToScreenPoint(pos);
		Vector3 uiPos = uiCarema.ScreenToWorldPoint(screenPos);

		string itemTypeName = GetItemTypeNameByType(type);
		Transform item = itemPool.Spawn(itemTypeName, transform);
		// Depth is set to 0 and the icon is lifted 30 units. For example, a UI point (10, 20, 5)
		// becomes (10, 50, 0), which is then assigned as the local position under this object.
		uiPos = new Vector3(uiPos.x, uiPos.y, 0) + Vector3.up * 30;
		item.localPosition = uiPos;

		return item;
	}

	/// <summary>
	/// Only the five QiXi types raise a GameData counter, and any other type does nothing.
	/// </summary>
	public void CalculateDrop(ItemDropType type) {
		switch (type) {
		case ItemDropType.DiQiXi:
			MonoSingletonBase<GameData>.Instance.DiQiXiConut++;
			break;
		case ItemDropType.FengQiXi:
			MonoSingletonBase<GameData>.Instance.FengQiXiConut++;
			break;
		case ItemDropType.GuangQiXi:
			MonoSingletonBase<GameData>.Instance.GuangQiXiConut++;
			break;
		case ItemDropType.HuoQiXi:
			MonoSingletonBase<GameData>.Instance.HuoQiXiConut++;
			break;
		case ItemDropType.JinQiXi:
			MonoSingletonBase<GameData>.Instance.JinQiXiConut++;
			break;
		}
	}

	private string GetItemTypeNameByType(ItemDropType type) {
		if (type == ItemDropType.Coin) {
			return "UICoin";
		} else if(type == ItemDropType.Jewel) {
			return "UIJewel";
		} else if(type == ItemDropType.ProtectShield) {
			return "UISheild";
		} else if (type == ItemDropType.Aircraft) {
			return "UIAircraft";
		} else if (type == ItemDropType.MultipleCoin) {
			return "UIMultipleCoin";
		} else if (type == ItemDropType.MustKill) {
			return "UIMustKill";
		} else if (type == ItemDropType.Magnet) {
			return "UIMagnet";
		}else if(type == ItemDropType.HuoQiXi){
			return "UIHuoQiXi";
		}else if(type == ItemDropType.DiQiXi){
			return "UIDiQiXi";
		}else if(type == ItemDropType.JinQiXi){
			return "UIJinQiXi";
		}else if(type == ItemDropType.FengQiXi){
			return "UIFengQiXi";
		}else if(type == ItemDropType.GuangQiXi){
			return "UIGuangQiXi";
		}
		// Any type not matched above gets an empty name.
		return string.Empty;
	}
}
