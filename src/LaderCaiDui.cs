/*
 * Adds nothing to ObstacleBase: Start and Update are empty, so all behaviour comes from the base
 * class.
 */
using UnityEngine;

public class LaderCaiDui : ObstacleBase 
{
	void Start () 
	{
		
	}
	
	void Update () 
	{
	
	}
}
