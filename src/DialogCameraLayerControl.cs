/*
 * Limits which Unity layer the attached tk2dUICamera raycasts against, so touches reach dialogs on
 * a single level, and records that level in CurDialogEventLayer. The camera is looked up on the
 * first SetEventLayer call.
 */
using UnityEngine;

[RequireComponent(typeof(tk2dUICamera))]
public class DialogCameraLayerControl : MonoSingletonBase<DialogCameraLayerControl>
{
    [HideInInspector]
    public tk2dUICamera UICamera;
    [HideInInspector]
    public DialogEventLayer CurDialogEventLayer = DialogEventLayer.Dialog;

    public enum DialogEventLayer
    {
        /// <summary>
        /// 对话UI：点击大招信息界面、技能界面等上前排UI，会弹出来的提示类界面，比如数据太低战力不足提示
        /// </summary>
        Dialog,
        /// <summary>
        /// 对话界面之上的界面：比如密保界面，合成界面，还有其他需要盖住对话界面的界面
        /// </summary>
        SecondDialog,
    }

    public override void Init()
    {
    }

    public void SetEventLayer(DialogEventLayer layer)
    {
        // Fetched on first use because Init leaves it unset; a camera assigned beforehand is kept.
        if (UICamera == null)
            UICamera = GetComponent<tk2dUICamera>();

        switch (layer)
        {
            case DialogEventLayer.Dialog:
                // Single-bit mask: only layer 12 receives raycasts, the same layer BlackBGControl
                // gives its overlay for EventLayer.Dialog.
                UICamera.AssignRaycastLayerMask(1 << 12); 
                CurDialogEventLayer = DialogEventLayer.Dialog;
                break;
            case DialogEventLayer.SecondDialog:
                UICamera.AssignRaycastLayerMask(1 << 13);
                CurDialogEventLayer = DialogEventLayer.SecondDialog;
                break;
            // A value cast from outside the enum leaves both the mask and CurDialogEventLayer as
            // they were.
            default:
                break;
        }
    }
}
