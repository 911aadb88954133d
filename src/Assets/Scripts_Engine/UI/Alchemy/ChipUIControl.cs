/*
 * Builds a paged chip list from the GoldExchange table. Each row's column 0 becomes the item id
 * and column 2 the count. The list is split into pages of ten, and one ChipPage prefab is added
 * per page under the grid parent.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChipUIControl : MonoBehaviour
{
	public GameObject _pageParent;
	List<ChipInfo> _itemList = new List<ChipInfo>();
    public string _itemPrefab = "PrefabN/UI/Alchemy/ChipPages";
    void Start() 
	{
		InitPage();
	}

	void Update() 
	{
		
	}

	public void InitPage()
	{
		// The table is read only when the list is empty, so repeated calls reuse it.
		if(_itemList.Count ==0)
		{
			_itemList = GetItemIdList();
		}

		int count = _itemList.Count;
		// Ceiling division: 23 entries give 3 pages, 20 give 2, and 0 give none.
		int pageCount = count%10 > 0 ? (count/10+1):(count/10);

		for (int i=0; i<pageCount; i++)
		{
			Object obj = Resources.Load(_itemPrefab, typeof(GameObject));
			GameObject item = NGUITools.AddChild (_pageParent, (GameObject)obj);
			List<ChipInfo> pageList = new List<ChipInfo>();
			// The last page may hold fewer than ten, because indexes past the list end are
			// skipped.
			for(int j=i*10; j<(i*10+10);j++)
			{
				if(_itemList.Count > j)
				{
					pageList.Add(_itemList[j]);
				}
			}
			item.GetComponent<ChipPage>().SetData(pageList.ToArray());
		}

		_pageParent.GetComponent<UIGrid> ().Reposition ();
	}
	
	public List<ChipInfo> GetItemIdList()
	{
		int rowCount = ExlDataMgr.GoldExchange.GetRowCount();

		List<ChipInfo> list = new List<ChipInfo>();
		for (int i = 0; i < rowCount; i++)
		{
			int itemID = (int)ExlDataMgr.GoldExchange.GetFieldByRowAndNum(i, 0);
			int itemCount = (int)ExlDataMgr.GoldExchange.GetFieldByRowAndNum(i, 2);

			ChipInfo info = new ChipInfo();
			info.itemId = itemID;
			info.num = itemCount;

			list.Add(info);
		}
		return list;
	}
}
