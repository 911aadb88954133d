using UnityEngine;

/// <summary>
/// 手机充值卡输入面板: 卡号和密码(输入框的文字)
/// </summary>
public class PhoneCardInput : MonoBehaviour
{
    public UILabel PhoneNumLab;         //卡号
    public UILabel PhonePasswordLab;    //密码
}
