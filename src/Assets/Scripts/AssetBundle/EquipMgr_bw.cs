using UnityEngine;
using EasyMotion2D;

/*
 *  换装系统
 *   记录模板和穿戴信息
 *   模板和装备资源都分开存放。
 * 
 */
public class EquipMgr_bw
{
    private EquipSprites_bw _WeaponTemplate = null;
    private string _WeaponTemplateStr;
    private EquipSprites_bw _WeaponEquip = null;
    private string _WeaponEquipStr;

    private EquipSprites_bw _BodyTemplate = null;
    private string _BodyTemplateStr;
    private EquipSprites_bw _BodyEquip = null;
    private string _BodyEquipStr;

    //Clip替换帧中的动画，
    public SpriteAnimationClip DressUp(SpriteAnimationClip clip) {
        // With no equipment the original clip is returned, not a copy.
        if (_BodyEquip == null && _WeaponEquip == null)
            return clip;

        // The deep copy keeps the shared clip's keyframes untouched.
        SpriteAnimationClip clipClone = SpriteAnimationClip.Duplicate(clip, true);
       
        // A swap needs both the template and the equipment. The body is replaced before the
        // weapon.
        if (_BodyTemplate != null && _BodyEquip != null && !string.IsNullOrEmpty(_BodyEquipStr)) {
            RoleAvatar_bw.ReplaceSpriteInClipKeyframe_bw(clipClone,_BodyTemplate._SpritesAssets,_BodyEquip._SpritesAssets);    
        }
        
        if (_WeaponTemplate != null && _WeaponEquip != null && !string.IsNullOrEmpty(_WeaponEquipStr)) {
            RoleAvatar_bw.ReplaceSpriteInClipKeyframe_bw(clipClone, _WeaponTemplate._SpritesAssets, _WeaponEquip._SpritesAssets);
        }
        return clipClone;  
    }

    public void SetEquipment(string strBody, string strWeapon) 
    {
        // An empty or "0" slot leaves the previous equipment in place rather than clearing it.
        if (string.IsNullOrEmpty(strBody) == false && strBody != "0") {
            _BodyEquipStr = BundleDownLoadControl.GetDownLoadAssetPath(strBody);
            _BodyEquip = Global.Instance.BundleManagerN.LoadBundleResource(_BodyEquipStr) as EquipSprites_bw;
            // A failed load leaves the slot null, so DressUp skips that part.
            if (_BodyEquip == null)
            {
                Debug.Log("_BodyEquip not fond :" + _BodyEquipStr);
            }
            else
                RoleAvatar_bw.DoCheckEquipSpritesImg_bw(_BodyEquipStr, _BodyEquip._SpritesAssets);
        }
        if (string.IsNullOrEmpty(strWeapon) == false && strWeapon != "0")
        {
            _WeaponEquipStr = BundleDownLoadControl.GetDownLoadAssetPath(strWeapon);
            _WeaponEquip = Global.Instance.BundleManagerN.LoadBundleResource(_WeaponEquipStr) as EquipSprites_bw;
            if (_WeaponEquip == null)
            {
                Debug.Log("_WeaponEquip not fond :" + _WeaponEquipStr);
            }
            else
                RoleAvatar_bw.DoCheckEquipSpritesImg_bw(_WeaponEquipStr, _WeaponEquip._SpritesAssets);
        }
    }

    public void SetTemplate(string body, string weapon)
    {
        // Same "0" rule as SetEquipment. A failed template load is not logged.
        if (string.IsNullOrEmpty(body) == false && body != "0")
        {
            _BodyTemplateStr = BundleDownLoadControl.GetDownLoadAssetPath(body);
            _BodyTemplate = Global.Instance.BundleManagerN.LoadBundleResource(_BodyTemplateStr) as EquipSprites_bw;
            if (_BodyTemplate != null)
                RoleAvatar_bw.DoCheckEquipSpritesImg_bw(_BodyTemplateStr, _BodyTemplate._SpritesAssets);
        }
        if (string.IsNullOrEmpty(weapon) == false && weapon != "0")
        {
            _WeaponTemplateStr = BundleDownLoadControl.GetDownLoadAssetPath(weapon);
            _WeaponTemplate = Global.Instance.BundleManagerN.LoadBundleResource(_WeaponTemplateStr) as EquipSprites_bw;
            if (_WeaponTemplate != null)
                RoleAvatar_bw.DoCheckEquipSpritesImg_bw(_WeaponTemplateStr, _WeaponTemplate._SpritesAssets);
        }
    }
}
