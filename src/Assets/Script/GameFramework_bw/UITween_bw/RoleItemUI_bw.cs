/*
 * Role slot on the selection screen. Display_bw fills name and level from a role record, or shows
 * an empty slot for null. A click on a filled slot marks it selected and sends OnClickRoleItem_bw
 * with this item to every ancestor.
 */
using socket_struct;
using UnityEngine;

/// <summary>
/// 选角界面的一个角色格: 显示角色名/等级, 点击时通知 SelectRoleUI_bw (OnClickRoleItem_bw)
/// </summary>
public class RoleItemUI_bw : MonoBehaviour
{
    public UILabel _NameLabel;          //角色名
    public UILabel _LevelLabel;         //等级
    public GameObject _SelectedMark;    //选中标记
    public GameObject _EmptyMark;       //空位标记

    private StructRoleSchema _Data;
    private bool _Selected;

    public StructRoleSchema Data
    {
        get { return _Data; }
    }

    public bool Selected
    {
        get { return _Selected; }
        set
        {
            // Setting Selected keeps the mark in step; other slots are not cleared here.
            _Selected = value;
            if (_SelectedMark != null)
            {
                _SelectedMark.SetActive(value);
            }
        }
    }

    public bool Visible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    /// <summary>
    /// 显示角色, 空则显示为空位
    /// </summary>
    public void Display_bw(StructRoleSchema data)
    {
        _Data = data;
        Visible = true;
        if (_NameLabel != null)
        {
            _NameLabel.text = data != null ? data.role_name : string.Empty;
        }
        if (_LevelLabel != null)
        {
            _LevelLabel.text = data != null ? data.role_level.ToString() : string.Empty;
        }
        if (_EmptyMark != null)
        {
            _EmptyMark.SetActive(data == null);
        }
        // An empty slot is forced unselected, so it never keeps the mark from an earlier role.
        if (data == null)
        {
            Selected = false;
        }
    }

    void OnClick()
    {
        if (_Data == null)
        {
            return;
        }
        Selected = true;
        // The message goes to each ancestor in turn, not only the nearest, and ancestors without
        // the handler are passed over.
        for (Transform t = transform.parent; t != null; t = t.parent)
        {
            t.gameObject.SendMessage("OnClickRoleItem_bw", this, SendMessageOptions.DontRequireReceiver);
        }
    }
}
