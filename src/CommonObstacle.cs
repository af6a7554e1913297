/*
 * Obstacle whose reset reactivates every child and moves each back to its parent's origin.
 */
using UnityEngine;

public class CommonObstacle : ObstacleBase
{
    public override void Reset()
    {
        base.Reset();
        for (int i = 0, iMax = transform.childCount; i < iMax; ++i) 
        {
            transform.GetChild(i).gameObject.SetActive(true);
            transform.GetChild(i).localPosition = Vector3.zero;
        }
    }
}
