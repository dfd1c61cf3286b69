/*
 * Lays out one row of item cells: SetLine tags each cell with its row and column for click events,
 * and SetDatas fills the cells in order, passing null to cells past the end of the list so they
 * hide.
 */
using System.Collections.Generic;
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using UnityEngine.UI;

public class ItemBar : MonoBehaviour
{
    [SerializeField]protected ItemRect[] Items;

    public void SetLine(int line)
    {
        for (int i = 0; i < Items.Length; i++)
        {
            Items[i].SetIndex(line, i);
        }
    }

    public void SetDatas(List<ProtoItem> ids)
    {
        for (int i = 0; i < Items.Length; i++)
        {
            if(ids.Count> i)
                Items[i].SetData(ids[i]);
            else
                Items[i].SetData(null);
        }
    }

    public ItemRect GetItemByIndex(int index)
    {
        return Items[index];
    }
}
