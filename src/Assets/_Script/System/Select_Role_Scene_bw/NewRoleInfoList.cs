/*
 * Fills child RoleItemUI_bw slots, inactive ones too, from Game.RoleDataList on a role-list
 * update, and only once until _beInit is cleared.
 */
using System.Collections.Generic;
using socket_struct;
using UnityEngine;

/// <summary>
/// 选角界面的角色列表(场景里名为 RoleList): 角色列表更新时把角色依次填进子节点的 RoleItemUI_bw;
/// _beInit 置否后, 下一次更新重新填
/// </summary>
public class NewRoleInfoList : MonoBehaviour
{
    public bool _beInit;

    void OnEnable()
    {
        Singleton<Game>.Instance.UpdateRoleListEvt += OnUpdateRoleList_bw;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.UpdateRoleListEvt -= OnUpdateRoleList_bw;
    }

    void OnUpdateRoleList_bw(bool inited)
    {
        if (_beInit)
        {
            return;
        }
        List<StructRoleSchema> roles = Game.RoleDataList;
        RoleItemUI_bw[] items = GetComponentsInChildren<RoleItemUI_bw>(true);
        for (int i = 0; i < items.Length; i++)
        {
            // With three roles and five slots, slots 0-2 get roles and slots 3 and 4 get null; a
            // null list clears every slot.
            items[i].Display_bw(roles != null && i < roles.Count ? roles[i] : null);
        }
        _beInit = true;
    }
}
