using UnityEngine;

/// <summary>
/// Which layer of the game scene's UI receives clicks (the game scene's twin of EventLayerController):
/// the HUD, the dialogs stacked over it, or the guide. It keeps the layer set before the current one.
/// </summary>
[RequireComponent(typeof(tk2dUICamera))]
public class GameEventLayerController : MonoSingletonBase<GameEventLayerController>
{
    public enum EventLayer
    {
        UI,
        Dialog,
        SecondDialog,
        ThirdDialog,
        ForthDialog,
        GuideLayer,
    }

    // The Unity layer of each EventLayer: 5 is the UI layer, 12 to 14 the dialogs as in the menu.
    static readonly int[] layerNumbers = { 5, 12, 13, 14, 15, 16 };

    public EventLayer CurEventLayer;
    EventLayer preEventLayer;

    [HideInInspector]
    public tk2dUICamera UICamera;

    void Awake()
    {
        Init();
    }

    public override void Init()
    {
        SetEventLayer(EventLayer.UI);
    }

    /// <summary>
    /// Only that layer receives clicks; setting the current layer again keeps the previous one.
    /// </summary>
    public void SetEventLayer(EventLayer layer)
    {
        if (UICamera == null)
            UICamera = GetComponent<tk2dUICamera>();
        UICamera.AssignRaycastLayerMask(1 << layerNumbers[(int)layer]);
        if (layer != CurEventLayer)
        {
            preEventLayer = CurEventLayer;
            CurEventLayer = layer;
        }
    }

    public EventLayer GetPreEventLayer()
    {
        return preEventLayer;
    }
}
