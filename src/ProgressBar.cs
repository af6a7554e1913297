/*
 * Sizes a mask over a fixed-width bar to show a 0–1 proportion, with a larger mask covering more
 * of the bar.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour {

    public tk2dUIMask ProgressMask;
    public float width = 136f;
    public float Height = 20f;

    public void SetProgress(float proportion)
    {
        // For width 136, a proportion of 0.25 fills 34 units and leaves a 102-unit mask. Values
        // outside 0–1 are clamped.
        float currentWidth = width * Mathf.Clamp01(proportion);
        ProgressMask.size = new Vector2(width - currentWidth, ProgressMask.size.y);
        transform.FindChild("Mask").GetComponent<tk2dUIMask>().Build();
    }
}
