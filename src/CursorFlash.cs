/*
 * Makes a text cursor blink by fading only its alpha. On enable it goes transparent, then a 0.8 s
 * fade-in and a 0.5 s fade-out start each other from their completion callbacks, giving a 1.3 s
 * cycle with the same RGB throughout.
 */
using UnityEngine;
using Holoville.HOTween;

public class CursorFlash : MonoBehaviour {

    private TextMesh Cursor;

    void OnEnable()
    {
        Cursor = gameObject.GetComponent<TextMesh>();

        Cursor.color = new Color(212f / 255, 184f / 255, 28f / 255, 0);

        FlashToShow();
    }

    void FlashToShow()
    {
        HOTween.To(Cursor, 0.8f,
           new TweenParms()
           .Prop("color", new Color(212f / 255, 184f / 255, 28f / 255, 1))
           .OnComplete(FlashToHide)
           );
    }

    void FlashToHide()
    {
        HOTween.To(Cursor, .5f,
          new TweenParms()
          .Prop("color", new Color(212f / 255, 184f / 255, 28f / 255, 0))
          .OnComplete(FlashToShow)
          );
    }

    void OnDisable()
    {
        // Ends the endless tween chain, so each enable runs one loop.
        HOTween.Kill(Cursor);
    }
}
