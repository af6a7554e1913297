/*
 * Adds a fixed offset to the sorting order of every supported text or sprite component on a
 * transform and on all its descendants. This moves a whole hierarchy forward or back as one group.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ChangeSortLayer : MonoBehaviour 
{
    public int AddSortOrder = 0;
    public bool ApplyNow=false;

    void ChangeSort(Transform tran)
    {
        if (tran.GetComponent<tk2dBaseSprite>() != null)
        {
            tran.GetComponent<tk2dBaseSprite>().SortingOrder += AddSortOrder;
        }
        if (tran.GetComponent<tk2dTextMesh>() != null)
        {
            tran.GetComponent<tk2dTextMesh>().SortingOrder += AddSortOrder;
        }
        if (tran.GetComponent<TextLayer>() != null)
        {
            tran.GetComponent<TextLayer>().orderInLayer += AddSortOrder;
            // TextLayer only stores the new value in its field, so it has to be pushed to its
            // renderer here.
            tran.GetComponent<TextLayer>().ApplySortingOrder();
        }
        if (tran.GetComponent<EasyFontTextMesh>() != null)
        {
            tran.GetComponent<EasyFontTextMesh>().OrderInLayer += AddSortOrder;
        }
        // The walk goes depth-first over every child, and each call adds the offset again. For
        // example, an offset of 2 applied twice turns an order of 5 into 9.
        for (int a = 0; a < tran.childCount; a++)
        {
            ChangeSort(tran.GetChild(a));
        }
    }
}
