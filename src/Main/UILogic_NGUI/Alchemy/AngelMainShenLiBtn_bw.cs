/*
 * Shows one slot that holds a picked item: SetItem_bw fills its label and icon, and a click sends
 * a pick-up request for _Index. Init_bw must run first, because it caches the child animation and
 * label that SetItem_bw and ShowSellEffect_bw use. An item whose quality value is 8 triggers the
 * click as soon as it is set.
 */
using System;
using UnityEngine;

public class AngelMainShenLiBtn_bw : MonoBehaviour
{
    public int _Quality;
    public UISprite _BgSprite;
    public UISprite _ShenLi;
    public GameObject _ShenLiParent;

    ClientItemInfo _Item;
    UISpriteAnimationEX_bw _Animation;

    UILabel _LableName;

    [SerializeField]
    int _Index = 0;

    /// <summary>
    /// With false, the whole tree is hidden, and then only the root and the background are
    /// reactivated, so just the background shows.
    /// </summary>
    public void Refresh_bw(bool isDisplay)
    {
        if (isDisplay)
        {
            gameObject.SetActiveRecursively(true);
        }
        else
        {
            gameObject.SetActiveRecursively(false);
            gameObject.SetActive(true);
            _BgSprite.gameObject.SetActiveRecursively(true);
        }
    }

    public void Init_bw()
    {
        // The lookups happen once; later calls only hide the label again.
        if (_Animation == null)
        {
            _Animation = GetComponentInChildren<UISpriteAnimationEX_bw>();
            _LableName = GetComponentInChildren<UILabel>();
        }
        _LableName.gameObject.SetActiveRecursively(false);
    }

    public void ShowSellEffect_bw()
    {
        _LableName.gameObject.SetActiveRecursively(true);
        _LableName.gameObject.transform.localPosition = gameObject.transform.localPosition;
    }

    public void SetItem_bw(ClientItemInfo item)
    {
        _Item = item;
        if (item == null)
        {
            _Animation.Clear_bw();
        }
        else
        {
            _LableName.text = item.GetItemName_bw();
            _LableName.color = item.GetItemQualityValueColor_bw();
            String str = String.Empty;
            // A function value of 101 takes the icon from the item itself; any other value takes
            // it from GodPowerData.
            if (item.GetItemFunc_bw() == 101)//法术
            {
                str = item.GetItemIconStr_bw();
            }
            else
            {
                str = item.GodPowerData.GetItemIconStr_bw();
            }
            // An icon name of "0" leads to hiding the sprite instead of assigning it.
            if (str != "0")
            {
                _ShenLi.spriteName = str;
            }
            else
            {
                _ShenLi.gameObject.SetActiveRecursively(false);
            }
        }
        if (item != null)
        {
            _Quality = item.GetItemQualityValue_bw();
            // Quality value 8 sends the pick-up request immediately through OnClick.
            if (_Quality == 8) //出售
            {
                OnClick();
            }
        }
    }

    public ClientItemInfo GetItem_bw()
    {
        return _Item;
    }

    void OnClick()
    {
        if (_ShenLiParent.activeSelf == false)
        {
            return;
        }
        if (_Item == null)
        {
            return;
        }
        // Quality 8 skips the bag check. Every other quality needs at least one empty slot in the
        // player's bag, or a message is shown and nothing is sent. When no bag is found, the
        // request goes through.
        if (_Quality == 8)
        {
            GameSendMsg.AlchemyPowerPickUp_bw(_Index);
        }
        else
        {
            ClientContainerObj_bw bag = Game.StockTake.GetPlayerGodPowerBag_bw();
            if (bag != null && bag.GetEmptySlotNum_bw() == 0)
            {
                Game.ShowSystemText(GCGameText_bw.GC_Text_5207);
                return;
            }
            GameSendMsg.AlchemyPowerPickUp_bw(_Index);
        }
    }

    public int Index
    {
        set { _Index = value; }
        get { return _Index; }
    }

    public UISpriteAnimationEX_bw GetSpriteAnimation_bw()
    {
        return _Animation;
    }
}
