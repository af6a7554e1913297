/*
 * Contract for UI boxes: each subclass supplies Init, Show, Hide and Back.
 */
using UnityEngine;

public abstract class UIBoxBase : MonoBehaviour {

    public UIBoxType preBoxType;

    public abstract void Init();

    public abstract void Show();

    public abstract void Hide();

    public abstract void Back();
}
