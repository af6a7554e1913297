/*
 * Drives the current player's HUD: the HP pips, an energy bar drawn by clipping a sprite, and the
 * icon of the selected model. OnEnable subscribes to GameData's HP and energy events, and
 * OnDisable unsubscribes from the instance it cached. When energy reaches full, the power-up
 * starts at once if the state is PLAY; otherwise it waits for the next state change. While the
 * power-up runs, energy updates are ignored and a pause-aware coroutine drains the bar, then
 * recovers the player. StopCountDown ends it early.
 */
using UnityEngine;
using System.Collections;

//player info for current player, include hp,enery,icon 
public class PlayerInfo : MonoBehaviour
{
	public static PlayerInfo Instance;
	public Transform hpFront;
	public tk2dSprite playerIcon;
	public tk2dClippedSprite getEnergyFront;
	public ParticleSystem EnergyPS;
	public ParticleSystem ChongNeng;

	float countValue;
	float countSumValue;
	bool isEnergyCountDown = false;
	// The run's data subscribed to, so OnDisable looks up no GameData while the scene closes.
	GameData gameData;

	void OnEnable()
	{
		Instance = this;
		gameData = MonoSingletonBase<GameData>.Instance;
		#region event register 
		MonoSingletonBase<GameData>.Instance.PlayerHPEvent += PlayerHPCountChange;
		MonoSingletonBase<GameData>.Instance.PlayerEnergyEvent += PlayerEnergyChange;
		#endregion
		playerIcon.SetSprite(ModelData.Instance.GetPlayerIcon(SingletonBase<PlayerData>.Instance.GetSelectedModel()));
	}

	void OnDisable()
	{
		gameData.PlayerHPEvent -= PlayerHPCountChange;
		gameData.PlayerEnergyEvent -= PlayerEnergyChange;
	}

	/// <summary>
	/// Shows the first children of hpFront whose index is below hpNum and hides the rest; with
	/// hpNum 2.5 and four children, indices 0, 1 and 2 show.
	/// </summary>
	void PlayerHPCountChange(float hpNum)
	{
		for (int i = 0; i < hpFront.childCount; i++)
		{
			if (i < hpNum)
			{
				hpFront.GetChild(i).gameObject.SetActive(true);
			}
			else
			{
				hpFront.GetChild(i).gameObject.SetActive(false);
			}
		}

	}

	void PlayerEnergyChange(float energyPercent)
	{
		if (isEnergyCountDown)
		{
			return;
		}
		// The clip width is the shown fraction, 0 empty and 1 full.
		getEnergyFront.ClipRect = new Rect(0, 0, energyPercent, 1);
		if (energyPercent >= 1)
		{
			CheckAndStartEnlarge();
		}
	}
	bool IsCanEnlarge()
	{
		if (MonoSingletonBase<GameData>.Instance.curPlayerState != PlayerState.PLAY)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	void ChangePlayerState(PlayerState state)
	{
		switch (state)
		{
			case PlayerState.PLAY:
				{
					StartCountDownEnergy();
					break;
				}
			default:
				break;
		}
		// The handler unsubscribes itself after any state change, so a change to a state other
		// than PLAY drops the deferred power-up.
		MonoSingletonBase<GameData>.Instance.PlayerStateChangeEvent -= ChangePlayerState;
	}


	public void CheckAndStartEnlarge()
	{
		if (IsCanEnlarge())
		{
			StartCountDownEnergy();
		}
		else
		{
			// The player is not playing yet, so the power-up is deferred until the next state
			// change; removed first so repeated full-energy updates add it once.
			MonoSingletonBase<GameData>.Instance.PlayerStateChangeEvent -= ChangePlayerState;
			MonoSingletonBase<GameData>.Instance.PlayerStateChangeEvent += ChangePlayerState;
		}
	}

	void StartCountDownEnergy()
	{
		EnergyPS.gameObject.SetActive(true);
		EnergyPS.Play();
		// Stopping by name first restarts the drain instead of running two at once.
		base.StopCoroutine("CountDown");
		isEnergyCountDown = true;
		// The duration is base time scaled by a factor; 10 and 1.2 would give 12 seconds.
		countValue = GameData.EnlargeTime * MonoSingletonBase<GameData>.Instance.EnlargeTimeAddPercent;
		countSumValue = countValue;
		MonoSingletonBase<GameData>.Instance.CurEnergyNum = 0;
		PlayerController.Instance.Enlarge();
		StartCoroutine("CountDown");

	}
	

	IEnumerator CountDown()
	{
		while (countValue > 0)
		{
			// While paused the timer does not advance.
			while (MonoSingletonBase<GameData>.Instance.IsPause)
			{
				yield return 0;
			}
			countValue -= Time.deltaTime;
			// The bar shrinks from full; with a total of 12 and 3 left it shows 0.25.
			getEnergyFront.ClipRect = new Rect(0, 0, countValue / countSumValue, 1);
			yield return 0;
		}
		isEnergyCountDown = false;
		PlayerController.Instance.Recovery();
		EnergyPS.Stop();
		EnergyPS.gameObject.SetActive(false);		
	}

	public void StopCountDown()
	{
		if (!isEnergyCountDown) {
			return;
		}
		base.StopCoroutine("CountDown");
		countValue = 0;
		// countValue is 0 here, so the bar empties; countSumValue was set when this countdown
		// started.
		getEnergyFront.ClipRect = new Rect(0, 0, countValue / countSumValue, 1);
		isEnergyCountDown = false;
		PlayerController.Instance.Recovery();
		EnergyPS.Stop();
		EnergyPS.gameObject.SetActive(false);
	}

	public void PlayCollectEffect()
	{
		// The object is activated first so Play has something active to run on.
		if (!ChongNeng.gameObject.activeSelf)
		{
			ChongNeng.gameObject.SetActive(true);
		}
		ChongNeng.Play();
	}

}
