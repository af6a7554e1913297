/*
 * Shows a bar that shrinks from full width to empty over a given number of seconds. The countdown
 * halts while the game is paused, and the bar hides itself when time runs out.
 */
using UnityEngine;
using System.Collections;

public class UIProgress : MonoBehaviour
{
    public tk2dClippedSprite front;

    protected float maxValue;
    protected float countValue;

    public void StartCountDown(float maxValueTemp)
    {
        gameObject.SetActive(true);
        // Stopping the coroutine first lets a second call restart the countdown instead of running
        // two at once.
        StopCoroutine("CountDown");
        maxValue = maxValueTemp;
        countValue = maxValueTemp;
        StartCoroutine("CountDown");
    }

    IEnumerator CountDown()
    {
        while (countValue > 0)
        {
            while (GameData.Instance.IsPause)
            {
                yield return 0;
            }
            countValue -= Time.deltaTime; ;
            // With maxValue 4 and 1 second left, the clip rect keeps a quarter of the sprite's
            // width.
            front.ClipRect = new Rect(0, 0, countValue / maxValue, 1);
            yield return 0;
        }
        CountDownEnd();
        yield break;
    }

    /// <summary>
    /// Subclasses override this to react when the time runs out.
    /// </summary>
    protected virtual void CountDownEnd()
    {
        StopCoroutine("CountDown");
        gameObject.SetActive(false);
    }
}
