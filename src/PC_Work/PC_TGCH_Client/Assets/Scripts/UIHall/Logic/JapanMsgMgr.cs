/*
 * A two-button dialog that reports the chosen button to a caller by message name and then destroys
 * itself. InitData must run first to set the labels, the target and the method names. The close
 * button is hidden again on each enable and stays hidden until OnShowCloseBtn is called.
 */
using UnityEngine;

public class JapanMsgMgr : MonoBehaviour 
{
    public UILabel _TopButtonLbl;
    public UILabel _BottomButtonLbl;
    private GameObject _CallBackGO;//回调消息的接收对象

    private string _TopFuncString;
    private string _BottomFuncString;

    public GameObject _closeBtn;  // 关闭按钮

    void OnEnable()
    {
        if (_closeBtn)
            _closeBtn.SetActive(false);
    }

    /// <summary>
    /// 初始化一系列参数
    /// </summary>
    /// <param name="TopText"></param>
    /// <param name="BottomText"></param>
    /// <param name="parentTransform"></param>
    /// <param name="TopFuncName"></param>
    /// <param name="BottomFuncName"></param>
    public void InitData(string TopText, string BottomText, GameObject parentTransform, string TopFuncName, string BottomFuncName)
    {
        //初始化按钮上的文字
        _TopButtonLbl.text = TopText;
        _BottomButtonLbl.text = BottomText;

        _CallBackGO = parentTransform;
        _TopFuncString = TopFuncName;
        _BottomFuncString = BottomFuncName;
    }

    public void OnShowCloseBtn()
    {
        if (_closeBtn)
            _closeBtn.SetActive(true);
    }



    private void OnClickTopButton()
    {
        // Without a target the click does nothing and the dialog stays open.
        if (_CallBackGO == null)
        {
            return;
        }
        // DontRequireReceiver stops a missing method on the target from raising an error.
        _CallBackGO.SendMessage(_TopFuncString, SendMessageOptions.DontRequireReceiver);
        Destroy(gameObject);

    }

    private void OnClickBottomButton()
    {
        if (_CallBackGO == null)
        {
            return;
        }
        _CallBackGO.SendMessage(_BottomFuncString, SendMessageOptions.DontRequireReceiver);
        Destroy(gameObject);
    }
}
