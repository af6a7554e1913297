/*
 * Switches the tk2dUICamera's raycast mask between all layers and one UI or dialog layer, and
 * stores the choice in CurEventLayer for other code to read. The camera is fetched lazily on the
 * first SetEventLayer call.
 */
using UnityEngine;

[RequireComponent(typeof(tk2dUICamera))]
public class EventLayerController : MonoSingletonBase<EventLayerController>
{
    public EventLayer CurEventLayer;

    [HideInInspector]
    public tk2dUICamera UICamera;

    public override void Init()
    {
    }

    public void SetEventLayer(EventLayer layer)
    {
        if (UICamera == null)
            UICamera = GetComponent<tk2dUICamera>();

        switch (layer)
        {
            case EventLayer.EveryThing:
                // -1 has every bit set, so raycasts hit all layers.
                UICamera.AssignRaycastLayerMask(-1);
                CurEventLayer = EventLayer.EveryThing;
                break;
            case EventLayer.UI:
                // Layer 5 is Unity's built-in UI layer; 12, 13 and 14 below match the layers
                // BlackBGControl.ShowBlackBG assigns its overlay for the same EventLayer values.
                UICamera.AssignRaycastLayerMask(1 << 5);
                CurEventLayer = EventLayer.UI;
                break;
            case EventLayer.Dialog:
                UICamera.AssignRaycastLayerMask(1 << 12);
                CurEventLayer = EventLayer.Dialog;
                break;
            case EventLayer.SecondDialog:
                UICamera.AssignRaycastLayerMask(1 << 13);
                CurEventLayer = EventLayer.SecondDialog;
                break;
            case EventLayer.ThirdDialog:
                UICamera.AssignRaycastLayerMask(1 << 14);
                CurEventLayer = EventLayer.ThirdDialog;
                break;
            // Any other value leaves the mask and CurEventLayer unchanged.
            default:
                break;
        }
    }
}
