using UnityEngine;
using static ItemApplication;

/// <summary>
/// 拆解装备界面的拆解功能
/// </summary>
public class EquipDeCraftCellMgr_bw : MonoBehaviour
{
    /// <summary>
    /// 拆解的道具
    /// </summary>
    private ClientItem _CraftItem;
    /// <summary>
    /// 拆解背包
    /// </summary>
    private int _Bag;
    /// <summary>
    /// 拆解的装备
    /// </summary>
    private ClientItem _Equip;

    /// <summary>
    /// 清除数据
    /// </summary>
    private void Clear_bw()
    {
        // Leaves _Equip untouched. Because this also runs in OnEnable, data passed to SetData_bw
        // while the object is disabled is wiped when it is enabled.
        _CraftItem = null;
        _Bag = 24;
    }

    /// <summary>
    /// 打开该装备的强化界面
    /// </summary>
    void OnClick()
    {
        GameObject mainPanel = GameObject.Find("MainUIPanel");
        UICommonCtrl mainUICtrl = mainPanel.GetComponent<UICommonCtrl>();

        // 关闭所有打开的界面
        mainUICtrl.RemoveOpenedPanel_bw(null);

        // 打开强化界面
        mainUICtrl.OpenNewPanelPrefab_bw("PrefabN/UI/StrongUI/StrongUIPanel_bw");
        // 选择要操作的装备子界面
        mainUICtrl.SelectTabBtnInCurPanel("weapon" + _Equip.GetItemID_bw());
    }

    void OnDisable()
    {
        Clear_bw();
    }

    /// <summary>
    /// 数据赋值,保存并进入界面
    /// </summary>
    /// <param name="craft"></param>
    /// <param name="bag"></param>
    public void SetData_bw(ClientItem craft, int bag, ClientItem equip)
    {
        _CraftItem = craft;
        _Bag = bag;
        _Equip = equip;
    }
    void OnEnable()
    {
        Clear_bw();
    }

   
}
