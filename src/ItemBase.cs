using UnityEngine;

public abstract class ItemBase : MonoBehaviour {

	public ItemType itemType;
	/// <summary>
	/// Hidden from the Inspector, so these are set from code rather than per prefab.
	/// </summary>
	[HideInInspector]public bool isUseAbsorbing = false;
	[HideInInspector]public bool IsHertPlayer = false;
	/// <summary>
	/// Set once the item has started its own animation; Reset clears it.
	/// </summary>
	protected bool isShown = false;

	// How far ahead of the player an item starts its own animation (PlayItemAnimation).
	const float ShowDistance = 50f;

	/// <summary>
	/// 玩家吃道具之后的效果实现.
	/// </summary>
	public abstract void GetItem ();

	/// <summary>
	/// 道具被吃之后，道具显示形式.
	/// </summary>
	public abstract void PlayItemAnimation ();

	/// <summary>
	/// 道具在对象池初始化之后调用一次.
	/// </summary>
	public abstract void Init();

	/// <summary>
	/// 道具回收时的处理.
	/// </summary>
	public abstract void Reset ();

	/// <summary>
	/// 道具飞行动画.
	/// </summary>
	public virtual void UseAbsorbAnim (Transform target) { }

	void Update () {
		if (!isShown && PlayerController.Instance != null
			&& transform.position.z - PlayerController.Instance.transform.position.z < ShowDistance) {
			isShown = true;
			PlayItemAnimation ();
		}
	}

	/// <summary>
	/// Empty by default; subclasses override it to react to a must-kill effect.
	/// </summary>
	public virtual void MustKillEffect (PlayerController.MustKillKind mustKind) { }
}
