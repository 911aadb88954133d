using UnityEngine;

/// <summary>
/// 创建角色界面(场景里名为 CreateRole, 与 PanelController_bw 同在): 输入角色名, 点职业按钮选职业
/// (按钮在 _CareerButtons 中的序号即职业), 点随机按钮按所选职业向服务器要随机名字, 点创建按钮把角色名和职业发给服务器
/// </summary>
public class CreateRoleUI_bw : MonoBehaviour
{
    public UIInput _NameInput;              //角色名输入框
    public GameObject[] _CareerButtons;     //职业按钮(序号与服务器 profession 一致)

    private int _Career;

    void OnEnable()
    {
        Game.Instance.GetRandomNameEvt += OnGetRandomName_bw;
    }

    void OnDisable()
    {
        Game.Instance.GetRandomNameEvt -= OnGetRandomName_bw;
    }

    //职业按钮点击(UIButtonMessage 发来按钮本身)
    void OnClickCareer_bw(GameObject button)
    {
        _Career = System.Array.IndexOf(_CareerButtons, button);
    }

    //随机名字按钮点击: 服务器按职业(它知道职业的男女)从名字表里取一个
    void OnClickRandomName_bw()
    {
        GameSendMsg.GetRandomRoleName(_Career);
    }

    //服务器发来的随机名字填进输入框
    void OnGetRandomName_bw(string tempName)
    {
        _NameInput.text = tempName;
    }

    //创建按钮点击
    void OnClickCreateRole_bw()
    {
        GameSendMsg.TransmitCreateRole_bw(_Career, _NameInput.text);
    }
}
