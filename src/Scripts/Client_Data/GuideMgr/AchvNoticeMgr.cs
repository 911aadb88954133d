/*
 * Fills an achievement popup from the achievement table row for the server's achieve_id. When the
 * popup is destroyed, through TweenColorEnd or any other way, it tells the guide manager to reset
 * its global message display.
 */
using socket_struct;
using UnityEngine;

/// <summary>
/// 获得成就的提示: 显示成就名、说明、成就点和图标; 提示关掉后让引导继续弹下一条全局消息
/// </summary>
public class AchvNoticeMgr : MonoBehaviour
{
    public UILabel _NameLbl;        //成就名
    public UILabel _DetailLbl;      //说明
    public UILabel _PointLbl;       //成就点
    public UISprite _Icon;          //图标

    public void ShowNotice(S2CStructAchieveInfo info)
    {
        ExlRow_bw row = info != null ? ExlDataMgr.AchvData.GetRowByIndex(info.achieve_id) : null;
        // A null info, or an ID with no table row, leaves every label unchanged.
        if (row == null)
        {
            return;
        }
        if (_NameLbl != null)
        {
            _NameLbl.text = (string)row.GetRowField(ExlField_AchvData.Name);
        }
        if (_DetailLbl != null)
        {
            _DetailLbl.text = (string)row.GetRowField(ExlField_AchvData.Text);
        }
        if (_PointLbl != null)
        {
            // The point field is converted with ToString rather than cast, unlike the string
            // fields.
            _PointLbl.text = row.GetRowField(ExlField_AchvData.GetPoint).ToString();
        }
        if (_Icon != null)
        {
            _Icon.spriteName = (string)row.GetRowField(ExlField_AchvData.IconOn);
        }
    }

    // 淡出完成(UIFade)后关掉提示
    void TweenColorEnd()
    {
        GameObject.Destroy(gameObject);
    }

    void OnDestroy()
    {
        Game.GuideMgr.ResetGlobalMessageShow();
    }
}
