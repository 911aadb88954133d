/*
 * Shows the player's current look on a RoleAvatar_bw model in this screen. Start uses the avatar
 * assigned in the inspector or, failing that, a scene object named "RoleAvatar", activates it and
 * refreshes it. RefreshAvatar sets the profession from Game.ClientRoleInfo, reads the fashion,
 * body and weapon slots of the player's equipment bag and passes the resulting model names to the
 * avatar. An equipped fashion overrides both body and weapon. SetWeaponEquip and SetBodyEquip pass
 * a model name straight to the avatar.
 */
using UnityEngine;
using socket_struct;


/// <summary>
/// 界面处理 Equip_bw
/// </summary>
public class MallController : MonoBehaviour
{

    private EquipPartMgr_bw _EquipMgr = null;
    /// <summary>
    /// Can be assigned in the inspector; Start looks it up by object name only when it is left
    /// empty.
    /// </summary>
    public RoleAvatar_bw Avatar;

    /// <summary>
    /// 初始化
    /// </summary>
    void Start()
    {

        // 指向一个处理当前模型

        if (Avatar == null)
        {
            // 提取Avata
            GameObject avataRolder = GameObject.Find("RoleAvatar");
            if (avataRolder != null)
            {
                Avatar = avataRolder.GetComponent<RoleAvatar_bw>();

            }
        }

        // If no avatar is found, RefreshAvatar below does nothing, because it checks Avatar again.
        if (Avatar != null && Avatar.gameObject != null)
        {            
            Avatar.gameObject.SetActiveRecursively(true);
        }

        ProcessEnterDelegate();
    }

    /// <summary>
    /// 处理进入界面时的逻辑
    /// </summary>
    void ProcessEnterDelegate()
    {
        RefreshAvatar();
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public void RefreshAvatar()
    {
        if (Avatar != null && Avatar.gameObject!=null)
        {
            //显示Avatar
            Avatar.gameObject.SetActiveRecursively(true);
            SetAvatarOccupation();

            // An empty slot leaves its value at 0 or string.Empty. The empty string still passes
            // the null checks below, so the avatar receives it as a model name.
            int _FashionID = 0;
            string _BodyID = string.Empty;
            string _WeaponID = string.Empty;

            if (Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.FASHION) != null)
            {
                _FashionID = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.FASHION).GetItemID_bw();

            }
            if (Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.BODY) != null)
            {
                _BodyID = ExlField_GameEquip.GetEquipName_bw(Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.BODY).GetItemID_bw());

            }
            if (Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.WEAPON) != null)
            {
                _WeaponID = ExlField_GameEquip.GetEquipName_bw(Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.WEAPON).GetItemID_bw());
            }
           

            // A fashion item replaces both models: its own name becomes the body, and the weapon
            // comes from the fashion's paired weapon ID, so the equipped weapon is ignored.
            if (_FashionID > 0)
            {
                _BodyID = ExlField_GameEquip.GetEquipName_bw(_FashionID);
                int _WeaponFashion = ExlField_Fashion.GetFashionWeapon(_FashionID);
                _WeaponID = ExlField_GameEquip.GetEquipName_bw(_WeaponFashion);
            }


            if (_BodyID != null)
            {
                Avatar.SetBodyEquip_bw(_BodyID);
            }
            if (_WeaponID != null)
            {
                Avatar.SetWeaponEquip_bw(_WeaponID);
            }

        }
    }

   
    void SetAvatarOccupation()
    {
        if(Game.ClientRoleInfo!=null&&Avatar!=null)
        {            
            Avatar.SetProfession_bw(Game.ClientRoleInfo.profession);
        }      
    }

    /// <summary>
    /// These setters have no null check, unlike RefreshAvatar, so Avatar must be set before either
    /// one is called.
    /// </summary>
    public void SetWeaponEquip(string model)
    {
        Avatar.SetWeaponEquip_bw(model);
    }
    public void SetBodyEquip(string model)
    {
        Avatar.SetBodyEquip_bw(model);
    }
	
}
