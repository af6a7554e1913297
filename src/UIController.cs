using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The menu's boxes, each a child named after its UIBoxType, each Init once at Start. Show opens a
/// box and makes it the current one; Hide only keeps that record, since each box's own Hide calls it,
/// and brings the main interface back when it becomes current; Back hands the back key to the current box.
/// </summary>
public class UIController : MonoBehaviour
{
    public static UIController Instance;

    [HideInInspector]
    public UIBoxType curBoxType;
    public UIBoxBase mainInterface;
    public UIBoxBase shopBox;
    public BackgroundEffect UIBG;
    /// <summary>
    /// The menu's cameras beside the UI camera, switched off before leaving the scene.
    /// </summary>
    public GameObject[] otherCameras;

    private Dictionary<UIBoxType, UIBoxBase> boxes = new Dictionary<UIBoxType, UIBoxBase>();

    void Awake()
    {
        Instance = this;
        foreach (UIBoxBase box in GetComponentsInChildren<UIBoxBase>(true))
        {
            UIBoxType boxType;
            if (Enum.TryParse(box.name, out boxType))
            {
                boxes[boxType] = box;
            }
        }
    }

    void Start()
    {
        foreach (UIBoxBase box in boxes.Values)
        {
            box.Init();
        }
    }

    public void Show(UIBoxType boxType)
    {
        curBoxType = boxType;
        boxes[boxType].Show();
    }

    public void Hide(UIBoxType boxType)
    {
        // The main interface lies under every box.
        if (curBoxType == boxType)
        {
            curBoxType = UIBoxType.MainInterface;
            mainInterface.Show();
        }
    }

    public void Back()
    {
        boxes[curBoxType].Back();
    }

    public void HideOtherCamera()
    {
        foreach (GameObject otherCamera in otherCameras)
        {
            otherCamera.SetActive(false);
        }
    }
}
