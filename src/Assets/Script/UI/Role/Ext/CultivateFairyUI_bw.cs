/*
 * Training panel that listens to Game's attribute-update event while enabled. An unsaved update
 * shows the three changes and the save button; a saved one blanks them and hides the button. The
 * click handlers only send requests, so the display waits for the update event.
 */
using socket_struct;
using UnityEngine;

/// <summary>
/// 角色培养界面: 培养一次得到三项属性的变化(未保存时显示), 保存后生效; 服务器回应时刷新
/// </summary>
public class CultivateFairyUI_bw : MonoBehaviour
{
    public UILabel[] _AttrLbls = new UILabel[3];    //三项属性的变化
    public GameObject _SaveBtn;                     //保存按钮(有未保存的结果时显示)

    void OnEnable()
    {
        Singleton<Game>.Instance.UpdateAttrDataEvt += OnUpdateAttrData_bw;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.UpdateAttrDataEvt -= OnUpdateAttrData_bw;
    }

    void OnUpdateAttrData_bw(StructRoleTraining trainVal, bool isSaved)
    {
        Refresh_bw(trainVal.attr0.ToString(), trainVal.attr1.ToString(), trainVal.attr2.ToString(), isSaved);
    }

    /// <summary>
    /// 显示培养结果; isSave 为真表示已保存, 不再显示待保存的变化
    /// </summary>
    public void Refresh_bw(string attr0, string attr1, string attr2, bool isSave)
    {
        string[] values = { attr0, attr1, attr2 };
        // Loops over the shorter of labels and values, so a shorter label array just shows fewer
        // changes.
        for (int i = 0; i < _AttrLbls.Length && i < values.Length; i++)
        {
            if (_AttrLbls[i] != null)
            {
                _AttrLbls[i].text = isSave ? string.Empty : values[i];
            }
        }
        if (_SaveBtn != null)
        {
            _SaveBtn.SetActive(!isSave);
        }
    }

    //普通培养 / 高级培养
    void OnClickTrain_bw()
    {
        GameSendMsg.SendRequestSpriteTraining_Attribute(1);
    }

    void OnClickAdvancedTrain_bw()
    {
        GameSendMsg.SendRequestSpriteTraining_Attribute(2);
    }

    void OnClickSave_bw()
    {
        GameSendMsg.SendRequestSpriteSave_Attribute();
    }
}
