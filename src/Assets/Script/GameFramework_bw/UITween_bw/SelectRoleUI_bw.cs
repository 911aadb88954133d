/*
 * Role selection panel that fills a fixed set of RoleItemUI_bw slots from Game.RoleDataList and
 * reselects the role last chosen on this device. It keeps the current choice for entering or
 * deleting. Filling happens on the UpdateRoleListEvt event and, until it succeeds, in every
 * LateUpdate after the panel is enabled. The chosen role's ID is saved under the PlayerPrefs key
 * "lastRoleId".
 */
using System.Collections.Generic;
using socket_struct;
using UnityEngine;

public class SelectRoleUI_bw : UITweenPosition
{
	public RoleItemUI_bw[] _RoleItemList;
    public UIImageButton _ButtonCreate;
    public UIImageButton _DeleteCreate;

	private float _BeginTime;
    private bool _Inited;
    private StructRoleSchema _OldRole=null;

    void OnEnable()
    {
        Singleton<Game>.Instance.UpdateRoleListEvt += Init_bw;
       
        // Enabling resets the selection, so each time the panel appears the list is rebuilt and a
        // role reselected.
        _BeginTime = 0;
        _OldRole = null;
        _Inited = false;
    }
    void OnDisable()
    {
        Singleton<Game>.Instance.UpdateRoleListEvt -= Init_bw;
        _OldRole = null;
        _Inited = false;
    }
    void LateUpdate()
    {
        if (!_Inited)
        {
            Init_bw(true);
        }
    }

    /// <summary>
    /// With no role data, all slots are hidden and _Inited stays false, so LateUpdate keeps
    /// retrying.
    /// </summary>
    public void Init_bw(bool init)
    {
        if (Game.RoleDataList == null)
        {
            if (_RoleItemList != null)
            {
                foreach (RoleItemUI_bw item in _RoleItemList)
                {
                    if (item != null)
                    {
                        item.Visible = false;
                    }
                }
            }
            return;
        }
       
        List<StructRoleSchema> DataList = Game.RoleDataList;
        if (_RoleItemList != null)
        {
            int itemIndex = 0;
            if (DataList != null)
            {
                // Roles beyond the number of slots are skipped, and slots beyond the number of
                // roles are cleared with Display_bw(null).
                for (; itemIndex < DataList.Count; itemIndex++)
                {
                    if (itemIndex < _RoleItemList.Length)
                    {
                        _RoleItemList[itemIndex].Display_bw(DataList[itemIndex]);
                    }
                }
                _Inited = true;
            }
            for (; itemIndex < _RoleItemList.Length; itemIndex++)
            {
                _RoleItemList[itemIndex].Display_bw(null);
            }
            SetOldSelectRole_bw();
        }
    }

    void SetOldSelectRole_bw()
    {
        // GetInt returns 0 when nothing was saved. If no slot holds that role, the first slot is
        // selected even when it is empty.
        int rolegId = PlayerPrefs.GetInt("lastRoleId");
        if (_RoleItemList != null)
        {
            foreach (RoleItemUI_bw item in _RoleItemList)
            {
                if (item != null && item.Data != null && item.Data.role_id == rolegId)
                {
                    item.Selected = true;
                    OnClickRoleItem_bw(item);
                    return;
                }
            }
            _RoleItemList[0].Selected = true;
            OnClickRoleItem_bw(_RoleItemList[0]);
        }
    }

    void OnClickRoleItem_bw(object param)
    {
        RoleItemUI_bw item = param as RoleItemUI_bw;
        if (item != null)
        {
            // An empty slot gives a null _OldRole. That makes begin and delete do nothing and
            // leaves the saved ID unchanged.
            _OldRole = item.Data;
            if (_RoleItemList != null)
            {
                foreach (RoleItemUI_bw roleItem in _RoleItemList)
                {
                    if (roleItem != null&& roleItem!=item)
                    {
                        roleItem.Selected = false;
                    }
                }

            }
            if(_OldRole!=null)
            {
                PlayerPrefs.SetInt("lastRoleId", (int)_OldRole.role_id);
            }
        }
    }

    void OnClickBeginGame_bw()
    {
        if (_OldRole != null)
        {
            GameSendMsg.TransmitEnterGame_bw(_OldRole.role_id);
            // Opens the small loading display once the enter request has been sent.
            LittleLoading.Open(25);
        }
    }

    void OnClickDeleteRole()
    {

        if (_OldRole != null)
        {
            MessageBox messagebBox = new MessageBox();
            // The delete request is sent only from the confirmation callback, and it reads
            // _OldRole at the moment of confirming, not when the box opened.
            messagebBox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_314), _OldRole.role_name), gameObject, () =>
            {
                GameSendMsg.TransmitDeleteRole_bw(_OldRole.role_id);
            });
        }

    }

    /// <summary>
    /// Hides the base UITweenPosition.Visible. Code that uses the base type, including its tween
    /// handlers, still calls the base property.
    /// </summary>
    public bool Visible
    {
        get { return gameObject.active; }
        set { gameObject.SetActiveRecursively(value); }
    }

    /// <summary>
    /// Uses the same confirmation flow as OnClickDeleteRole.
    /// </summary>
    void OnClickDelRole_bw()
    {
        if (_OldRole != null)
        {
            MessageBox messagebBox = new MessageBox();
            messagebBox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_314), _OldRole.role_name), gameObject, () =>
            {
                GameSendMsg.TransmitDeleteRole_bw(_OldRole.role_id);
            });
        }
    }

}
