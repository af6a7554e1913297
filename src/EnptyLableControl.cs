/*
 * Types a prompt into a TextMesh one character at a time while the object is enabled, and repeats
 * until it is disabled.
 */
using UnityEngine;
using System.Collections;

public class EnptyLableControl : MonoBehaviour {
    private TextMesh EnptyLable;
    private float DelayTime;


    void OnEnable()
    {
        DelayTime = 0.3f;
        if (EnptyLable == null)
        {
            EnptyLable = gameObject.GetComponent<TextMesh>();
        }
        FlashEnptyLableText();
    }

    void OnDisable()
    {
        StopCoroutine("Flash");
    }

    void FlashEnptyLableText()
    {
        StartCoroutine("Flash");
    }
    /// <summary>
    /// Each step waits DelayTime (0.3 s) and the full text holds three times as long, so one pass
    /// lasts 9 × 0.3 + 0.9 = 3.6 s. The closing call starts a fresh Flash by name, which lets
    /// StopCoroutine("Flash") in OnDisable end the loop.
    /// </summary>
    IEnumerator Flash()
    {
        EnptyLable.text = string.Empty;  yield return new WaitForSeconds(DelayTime);
        EnptyLable.text = "请";          yield return new WaitForSeconds(DelayTime);
        EnptyLable.text = "请输";        yield return new WaitForSeconds(DelayTime);
        EnptyLable.text = "请输入";      yield return new WaitForSeconds(DelayTime);
        EnptyLable.text = "请输入兑";    yield return new WaitForSeconds(DelayTime);
        EnptyLable.text = "请输入兑换";  yield return new WaitForSeconds(DelayTime);
        EnptyLable.text = "请输入兑换码"; yield return new WaitForSeconds(DelayTime);
        EnptyLable.text = "请输入兑换码。"; yield return new WaitForSeconds(DelayTime);
        EnptyLable.text = "请输入兑换码。。"; yield return new WaitForSeconds(DelayTime);
        EnptyLable.text = "请输入兑换码。。。"; yield return new WaitForSeconds(DelayTime * 3);

        FlashEnptyLableText();
    }
}
