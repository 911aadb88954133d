/*
 * Rune bag cell that holds ClientItem contents through ItemInfoEx_bw. A click on a filled cell
 * marks it selected, then either shows a locked warning or opens its tooltip.
 */
using UnityEngine;

public class RuneItemInfo_bw : ItemInfoEx_bw
{
    public GameObject _SelectTex;

    public bool _HasToolTip = true;

    /// <summary>
    /// Multiplies the Open_Bag_Cell_Cost setting by num + 1; with a cost of 10, num 2 gives 30.
    /// </summary>
    public static int CostMoney_bw(int num)
    {
        int point = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Open_Bag_Cell_Cost");
        return (num + 1) * point;
    }

    private void OnClick(object obj)
    {
        //当空的时候不能选中
        if (GetItem_bw() != null && _SelectTex)
        {
            _SelectTex.SetActiveRecursively(true);
            _SelectTex.transform.localPosition = transform.localPosition;
        }
        else
        {
            return;
        }

        if (_BLock)
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_8016);
        }
        else
        {
            //显示Tips
            ToolTips();
        }
    }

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
