/*
 * Pushes an offset vector and a brightness into each non-null material in curveMaterials, starting
 * from the offset (-6, -5, 0, 0). When changInPlayMode is set, ChangeDir runs 10 seconds after
 * Start and then every 20 seconds, picking a direction. Update then moves the offset by a fixed
 * per-frame step until CheckChange reaches that direction's limit. Update does nothing while the
 * game is paused or won.
 */
using UnityEngine;

public class SettingMaterial : MonoBehaviour
{
	public Material[] curveMaterials;

	public Vector4 offset;

	private Vector4 changeDetal;

	public float brightness = 5.0f;

	public bool isChange;

	public bool changInPlayMode;

	public int count;

	private Vector4[] lowQualityArray = new Vector4[] {
		new Vector4(-30,-3, 0, 0),new Vector4(30,-3,0,0)
	};

	// Use this for initialization
	private void Start()
	{
		offset = new Vector4(-6, -5, 0, 0);
		changeDetal = Vector4.zero;
		
		count = 0;
		
		ChangeMaterials();
		
		if (changInPlayMode)
		{
			InvokeRepeating("ChangeDir", 10f, 20f);
		}
	}

	private void ChangeDir()
	{
		// count cycles 1, 2, 3, 0, so the turns run right, up, down, left.
		count++;
		if (count > 3)
		{
			count = 0;
		}
		
		switch (count)
		{
			case 0:
				TurnLeft();
				break;
			case 1:
				TurnRight();
				break;
			case 2:
				TurnUp();
				break;
			case 3:
				TurnDown();
				break;
		}
	}

	private void ChangeMaterials()
	{
		for (int i = 0; i < curveMaterials.Length; i++)
		{
			if (curveMaterials[i] == null)
			{
				continue;
			}
			curveMaterials[i].SetVector("_QOffset", offset);
			curveMaterials[i].SetFloat("_Brightness", brightness);
		}
	}

	private void Update()
	{
		if (!isChange || MonoSingletonBase<GameData>.Instance.IsPause ||
			MonoSingletonBase<GameData>.Instance.isWin)
		{
			return;
		}
		
		// The step is the smoothDeltaTime read when the turn started. With a step of 0.02, moving
		// x from -6 past 15 takes about 1050 frames.
		offset += changeDetal;
		
		ChangeMaterials();
		
		CheckChange();
	}

	private void CheckChange()
	{
		switch (count)
		{
			case 0:
				if (offset.x < -15f)
				{
					isChange = false;
				}
				break;
			case 1:
				if (offset.x > 15f)
				{
					isChange = false;
				}
				break;
			case 2:
				if (offset.y > 0f)
				{
					isChange = false;
				}
				break;
			case 3:
				if (offset.y < -10f)
				{
					isChange = false;
				}
				break;
		}
	}

	private void TurnLeft()
	{
		changeDetal.x = -Time.smoothDeltaTime;
		changeDetal.y = 0;
		isChange = true;
		
	}

	private void TurnRight()
	{
		changeDetal.x = Time.smoothDeltaTime;
		changeDetal.y = 0;
		isChange = true;
		
	}

	private void TurnUp()
	{
		changeDetal.y = Time.smoothDeltaTime;
		changeDetal.x = 0;
		
		isChange = true;
	}

	private void TurnDown()
	{
		changeDetal.y = -Time.smoothDeltaTime;
		changeDetal.x = 0;
	
		isChange = true;
	}
}
