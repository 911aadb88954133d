/*
 * Keeps one container as a list of slots, each holding a ClientItem or null, plus a running count
 * of filled slots. Capacity is the list's length and only grows through RaiseCapacity_bw.
 * AddNewItem_bw keeps the count in step, so GetEmptySlotNum_bw can subtract without scanning.
 */
using System.Collections;

public class ClientContainerObj_bw
{
    /// <summary>
    /// Marks an item that sits in no slot; ClientItem starts with this value and is reset to it on
    /// release.
    /// </summary>
    public static readonly int INVAILD_SLOT = -1;
    private int _ItemCountNum = 0;
    private ArrayList _ItemDataList = new ArrayList();

    public ArrayList ItemDataList
    {
        get
        {
            return this._ItemDataList;
        }
    }

    public int ItemNum
    {
        get
        {
            return this._ItemCountNum;
        }
    }

    public ClientItem GetItemBySlotID_bw(int slot)
    {
        if (slot >= 0 && slot < this.GetCapacity_bw())
        {
            object obj = this._ItemDataList[slot];
            return (ClientItem)obj;
        }
        return (ClientItem)null;
    }

    public void AddNewItem_bw(int slot, ClientItem item)
    {
        if (slot >= 0 && slot < this.GetCapacity_bw())
        {
            // The count moves only when a slot goes from empty to filled or back; replacing one
            // item with another, or null with null, leaves it unchanged.
            if (this._ItemDataList[slot] == null && item != null)
                ++this._ItemCountNum;
            else if (this._ItemDataList[slot] != null && item == null)
                --this._ItemCountNum;
            this._ItemDataList[slot] = (object)item;
        }
    }

    public int GetEmptySlotNum_bw()
    {
        return this.GetCapacity_bw() - this.ItemNum;
    }

    public int GetCapacity_bw()
    {
        return this._ItemDataList.Count;
    }

    public void RaiseCapacity_bw(int capacity)
    {
        int num = capacity - this.GetCapacity_bw();
        if (num <= 0)
            return;
        for (int index = 0; index < num; ++index)
            this._ItemDataList.Add((object)null);
    }
}
