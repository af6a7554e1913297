using UnityEngine;
using Holoville.HOTween;
/// <summary>
/// Single shared overlay created lazily from the BlackBG prefab on first access to Instance; later
/// calls reuse it.
/// </summary>
public class BlackBGControl : MonoBehaviour
{
    private static GameObject UIBlackBGGO = null;

    public delegate void HideBlackBGHander();

    private static BlackBGControl instance;
    public static BlackBGControl Instance
    {
        get
        {
            if (instance == null)
            {
                UIBlackBGGO = (GameObject)Instantiate(Resources.Load("UIScene/BlackBG"));
                UIBlackBGGO.name = "UIBlackBG";
                instance = UIBlackBGGO.AddComponent<BlackBGControl>();
            }
            return instance;
        }
    }
    public int CurBgLayer = 0;
    private tk2dSprite BlackBg;

    private HideBlackBGHander HideBlackCallBack;

    void OnEnable()
    {
        if (BlackBg == null)
        {
            // Reads the sprite from the shared overlay object, so OnEnable must not run before
            // Instance has assigned UIBlackBGGO.
            BlackBg = UIBlackBGGO.transform.GetComponent<tk2dSprite>();
        }
        CurBgLayer = 1;
    }

    public void ShowBlackBG(int BgLayer = 1, float playTime = 0, float colorA = 0.5f, EventLayer evetLayer = EventLayer.UI)
    {
        // The sorting order decides which screen layer the overlay sits behind; higher BgLayer
        // draws over more.
        GetComponent<Renderer>().sortingOrder = BgLayer;
        CurBgLayer = BgLayer;
        switch (evetLayer)
        {
            case EventLayer.UI:
                // Layer numbers match the raycast masks in EventLayerController, so the overlay
                // blocks clicks only for the matching event layer; other values leave the layer
                // unchanged.
                UIBlackBGGO.layer = 5;
                break;
            case EventLayer.Dialog:
                UIBlackBGGO.layer = 12;
                break;
            case EventLayer.SecondDialog:
                UIBlackBGGO.layer = 13;
                break;
            case EventLayer.ThirdDialog:
                UIBlackBGGO.layer = 14;
                break;
            default:
                break;
        }
        // Kills any running fade first so a show and hide issued back to back do not fight over
        // the colour.
        HOTween.Kill(BlackBg);
        HOTween.To(BlackBg, playTime, new TweenParms().Prop("color", new Color(1, 1, 1, colorA)));
    }

    /// <summary>
    /// Sorting orders of the overlay behind the confirm box, in and out of the game scene.
    /// </summary>
    public enum BlackBGSotringOrder
    {
        Default = 60,
        Menu = 50,
        SureBoxInPlayScene = 90,
        SureBoxOutPlayScene = 80,
    }

    public void ShowBlackBG(BlackBGSotringOrder order, float playTime, float colorA, EventLayer evetLayer)
    {
        ShowBlackBG((int)order, playTime, colorA, evetLayer);
    }

    /// <summary>
    /// The game scene's layers share their names with the menu's; ForthDialog and GuideLayer have
    /// none, so the overlay keeps its layer.
    /// </summary>
    public void ShowBlackBG(int BgLayer, float playTime, float colorA, GameEventLayerController.EventLayer evetLayer)
    {
        EventLayer layer;
        if (!System.Enum.TryParse(evetLayer.ToString(), out layer))
        {
            layer = EventLayer.EveryThing;
        }
        ShowBlackBG(BgLayer, playTime, colorA, layer);
    }

    public void HideBlackBG(float playTime = 0, HideBlackBGHander callback = null)
    {
        // Only the latest callback is kept; a hide that is interrupted by another hide or show
        // never calls its own callback.
        HideBlackCallBack = callback;
        HOTween.Kill(BlackBg);
        HOTween.To(BlackBg, playTime, new TweenParms().Prop("color", new Color(1, 1, 1, 0)).OnComplete(HideCall));
    }

    private void HideCall()
    {
        if (HideBlackCallBack != null)
        {
            // Cleared before the call so a single hide runs its callback at most once, and a hide
            // that the callback starts keeps its own.
            HideBlackBGHander callback = HideBlackCallBack;
            HideBlackCallBack = null;
            callback();
        }
    }
}
