/*
 * Rune inlay cell for ClientItem contents. Clicking a filled cell moves the selection marker onto
 * it, then either shows a locked warning or passes the item to Game.MonitorXiLianRune_bw with the
 * Equip type.
 */
using UnityEngine;

public class RuneLayInItemInfo_bw : ItemInfoEx_bw
{
    public GameObject _SelectedTex;
    public int _SlotId;
    public bool _HasToolTip = true;

    /// <summary>
    /// Same formula as RuneItemInfo_bw.CostMoney_bw: num + 1 times the Open_Bag_Cell_Cost setting.
    /// </summary>
    public static int CostMoney(int num)
    {
        int point = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Open_Bag_Cell_Cost");
        return (num + 1) * point;
    }

    private void OnClick(object obj)
    {
        //置于物品为空则不能选中
        if (_SelectedTex && GetItem_bw() != null)
        {
            _SelectedTex.SetActiveRecursively(true);
            _SelectedTex.transform.localPosition = this.transform.localPosition;
        }
        else
        {
            return;
        }
        if (_BLock)
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_8017);
        }
        else
        {
            //显示重铸界面
            Game.MonitorXiLianRune_bw(GetItem_bw(), Enum_XiLian_Type.Enum_XiLian_Equip);
        }
    }

    /// <summary>
    /// Not reached from OnClick; it shows the inherited tooltip only when _HasToolTip is set.
    /// </summary>
    protected bool ToolTips()
    {
        if (_HasToolTip)
        {
            return InfoToolTips_bw();
        }
        return false;
    }

    public ClientItem GetItem_bw()
    {
        return _Item as ClientItem;
    }

    public void SetItem_bw(ClientItem item)
    {
        SetItemInfo_bw(item);
    }
}
