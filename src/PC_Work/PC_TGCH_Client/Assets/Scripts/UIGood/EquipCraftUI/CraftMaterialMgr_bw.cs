/*
 * Displays one crafting slot: the item's icon, its coloured name, a current/needed count and an
 * optional seek button that enters the copy listed for the item. RefreshDataByfunc first fills the
 * common fields through ResetItemInfoData_bw, then adjusts them by function type.
 * OnSetItemInfoData_bw also points the drag handle at the parent grid before refreshing.
 */
using UnityEngine;
using static ItemApplication;

/// <summary>
/// 材料数据
/// </summary>
public class CraftMaterialMgr_bw : MonoBehaviour 
{
    /// <summary>
    /// 图标下方那一位黑体字(一般为名称)
    /// </summary>
    public UILabel _DescLabel1;
    /// <summary>
    /// 图标下方第二位蓝体字(一般为材料数量/最大材料数量)
    /// </summary>
    public UILabel _DescLabel2;

    public UIDragObject _DragObj;
    /// <summary>
    /// 网格显示功能
    /// </summary>
    public ItemInfoData_bw _ItemInfo;

    public GameObject _SeekBtn;
    private ClientItemSeed _Item;

    public UILabel _attr;
    /// <summary>
    /// 跳转监听
    /// </summary>
    public void OnGuide_bw()
    {
        ClientItemSeed item = _Item as ClientItemSeed;
        int itemId = item.GetItemID_bw();
        if (itemId > 0)
        {
            // The CopyID column of the item's row names the copy to enter. A passed copy is
            // entered with guide type Mat; an unpassed one shows text -10002 and leaves the window
            // open.
            ExlRow_bw row = ExlDataMgr.CPItem.GetRowByIndex(itemId);
            if (row != null)
            {
                int copyId = (int)row.GetRowField(ExlField_CPItem.CopyID);
                if (Game.BattleSysMgr.IfCopyPassed_bw(copyId))
                {
                    Game.BattleSysMgr.GuideCopy = copyId;
                    Game.BattleSysMgr.GuideType = CopyGuideType.Mat;
                    GameObject mainUIPanel = GameObject.Find("MainUIPanel");
                    mainUIPanel.GetComponent<GuideGlobalMgr_bw>().EnterBattle_bw(copyId);
                }
                else
                {
                    MessageBox mb = new MessageBox();
                    mb.ShowSingleBtn(ExlDataMgr.GetText(-10002), gameObject);
                    return;
                }
            }
        }
        // In every other case, including an item id of 0 or a missing table row, the crafting
        // window clone is destroyed.
        GameObject equipMake = GameObject.Find("EquipMake_bw(Clone)");
        if (equipMake != null)
        {
            Destroy(equipMake);
        }
    }

    /// <summary>
    /// 设置物品信息以及数量(刷新数据)
    /// </summary>
    public void ResetItemInfoData_bw(ClientItemSeed item, int currentCount, int maxCount)
    {
        _ItemInfo.SetItemProtoInfo_bw(item);
        _DescLabel1.text = item.GetItemNameDoColored_bw();
        // These are NGUI colour codes. A met count shows fully green, for example 5/5. In 3/5 only
        // the 3 is red, because [-] ends the red part.
        if (currentCount >= maxCount)
        {
            _DescLabel2.text = string.Format("[00ff00]{0:d}/{1:d}", currentCount, maxCount);
        }
        else
        {
            _DescLabel2.text = string.Format("[ff0000]{0:d}[-]/{1:d}", currentCount, maxCount);           
        }
        _Item = item;
        if (_SeekBtn != null)
        {
            // Items with function 20 get no seek button.
            _SeekBtn.SetActiveRecursively(item.GetItemFunc_bw() != 20);
        }
        _SeekBtn.name = "Seek_" + gameObject.name;
        if (_attr)
        {
            // The attribute label starts hidden, and only function 41 shows it.
            _attr.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 根据func 类型刷新
    /// </summary>
    /// <param name="item"></param>
    /// <param name="currentCount"></param>
    /// <param name="maxCount"></param>
    public void RefreshDataByfunc(ClientItemSeed item, int currentCount, int maxCount, string attr, int func)
    {
        ResetItemInfoData_bw(item,currentCount,maxCount);
        switch (func)
        {
            // Function 40 keeps the default layout. Function 41 shows the attribute text and hides
            // the seek button. Any other value changes nothing beyond the reset.
            case 40:
               
                break;
            case 41:
                _attr.gameObject.SetActive(true);
                _attr.text = attr;

                Vector3 pos = _DescLabel1.transform.localPosition;
                _DescLabel1.transform.localPosition = pos;
                pos = _DescLabel2.transform.localPosition;
                _DescLabel2.transform.localPosition = pos;
                _SeekBtn.SetActiveRecursively(false);
                break;
        }
    }

    /// <summary>
    /// 设置物品
    /// </summary>
    public void OnSetItemInfoData_bw(Transform parent, ClientItemSeed item, int currentCount, int maxCount, string attr,int func)
    {
        _DragObj.target = parent;
        RefreshDataByfunc(item, currentCount, maxCount, attr, func);
    }

	// Use this for initialization
	void Start () 
    {
        // 查找按钮的Label,设置按钮文字
        UILabel btnLabel = _SeekBtn.GetComponentInChildren<UILabel>();
        if (btnLabel != null)
        {
            // The button caption comes from text 9405.
            btnLabel.text = ExlDataMgr.GetText(9405);
        }
	
	}
}
