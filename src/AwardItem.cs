/*
 * Sets up one reward icon with its count label, choosing an award look (background hidden, sorting
 * 69/70, particle effect started after a short delay) or a plain look (background shown, sorting
 * 59/60, particles hidden). Coin counts show the bare number; every other item type gets an "X"
 * prefix, so 5 reads "X5".
 */
using UnityEngine;
using System.Collections;

public class AwardItem : MonoBehaviour
{

    public tk2dSprite iconSprite;
    public tk2dTextMesh numText;
    public Transform Bg;
    public ParticleSystem particleEffect;
    public void InitContinuouItem(string iconName, int num, PlayerData.ItemType type, bool isAward)
    {
        iconSprite.SetSprite(iconName);
        if (type == PlayerData.ItemType.Coin)
        {
            numText.text = num.ToString();

            if (isAward == true)
            {
                // Only the coin award branch resets the icon scale to one; non-coin awards keep
                // the sprite's current scale.
                iconSprite.scale = Vector3.one;
                iconSprite.SortingOrder = 69;
                // The text is always one sorting step above the icon, so the count draws over it
                // in both looks.
                numText.SortingOrder = 70;
                Bg.gameObject.SetActive(false);
                StartCoroutine(DelayParticle());
            }
            else
            {
                particleEffect.gameObject.SetActive(false);
                iconSprite.SortingOrder = 59;
                numText.SortingOrder = 60;
                Bg.gameObject.SetActive(true);
            }
        }
        else
        {
            numText.text = "X" + num.ToString();
            if (isAward == true)
            {
                iconSprite.SortingOrder = 69;
                numText.SortingOrder = 70;
                Bg.gameObject.SetActive(false);
                StartCoroutine(DelayParticle());
            }
            else
            {
                Bg.gameObject.SetActive(true);
                iconSprite.SortingOrder = 59;
                numText.SortingOrder = 60;
                particleEffect.gameObject.SetActive(false);
            }
        }

    }
    /// <summary>
    /// Waits 0.5 seconds, then turns the particle object on and plays it, so the effect appears
    /// after the award item is already visible.
    /// </summary>
    IEnumerator DelayParticle()
    {
        yield return new WaitForSeconds(0.5f);
        particleEffect.gameObject.SetActive(true);
        particleEffect.Play();
    }
}
