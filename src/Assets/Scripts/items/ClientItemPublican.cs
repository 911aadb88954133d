/*
 * Indexes items by their 64-bit ID in a dictionary; adding an ID already present throws, while
 * deleting or looking up a missing ID returns false.
 */
using System.Collections.Generic;

public class ClientItemPublican
{
    private Dictionary<long, ClientItem> _ItemList = new Dictionary<long, ClientItem>();

    public bool DelItem_bw(long itemID)
    {
        return this._ItemList.Remove(itemID);
    }

    public void AddNewItem_bw(long itemID, ClientItem item)
    {
        this._ItemList.Add(itemID, item);
    }

    public bool LocateItemData_bw(long itemID, out ClientItem item)
    {
        return this._ItemList.TryGetValue(itemID, out item);
    }
}
