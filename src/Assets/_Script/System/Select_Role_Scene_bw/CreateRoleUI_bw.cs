using UnityEngine;

/// <summary>
/// 创建角色界面(场景里名为 CreateRole, 与 PanelController_bw 同在): 输入角色名, 点职业按钮选职业
/// (按钮在 _CareerButtons 中的序号即职业), 点创建按钮把角色名和职业发给服务器
/// </summary>
public class CreateRoleUI_bw : MonoBehaviour
{
    public UIInput _NameInput;              //角色名输入框
    public GameObject[] _CareerButtons;     //职业按钮(序号与服务器 profession 一致)

    private int _Career;

    //职业按钮点击(UIButtonMessage 发来按钮本身)
    void OnClickCareer_bw(GameObject button)
    {
        _Career = System.Array.IndexOf(_CareerButtons, button);
    }

    //创建按钮点击
    void OnClickCreateRole_bw()
    {
        GameSendMsg.TransmitCreateRole_bw(_Career, _NameInput.text);
    }
}
