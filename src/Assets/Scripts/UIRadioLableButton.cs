/*
 * Makes a label act as one option in a group of sibling buttons. A click greys every other
 * UIRadioLableButton under the same parent and colours this one's text as selected. It then passes
 * userData to the named method on each receiver.
 */
using UnityEngine;

/// <summary>
/// 文字单选按钮(聊天页签): 同一父节点下互斥, 选中的文字用 ActiveColor;
/// 点击时把 userData 发给 userDataRecv_Order 上的 userDataSendMessage 方法
/// </summary>
public class UIRadioLableButton : MonoBehaviour
{
    public UILabel Lable;                           //按钮文字(空时取子节点上的)
    public Color ActiveColor = Color.white;         //选中时文字颜色
    public Color UnactiveColor = Color.gray;        //未选中时文字颜色
    public object userData;                         //点击时发出的数据
    public GameObject[] userDataRecv_Order;         //接收者
    public string userDataSendMessage;              //接收方法名

    void OnClick()
    {
        Transform parent = transform.parent;
        if (parent != null)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                UIRadioLableButton other = parent.GetChild(i).GetComponent<UIRadioLableButton>();
                // Only siblings are reset, so buttons under a different parent keep their colours.
                if (other != null && other != this)
                {
                    other.ShowState(false);
                }
            }
        }
        ShowState(true);

        if (userDataRecv_Order != null && !string.IsNullOrEmpty(userDataSendMessage))
        {
            foreach (GameObject recv in userDataRecv_Order)
            {
                if (recv != null)
                {
                    // DontRequireReceiver lets a receiver without that method be skipped instead
                    // of raising an error.
                    recv.SendMessage(userDataSendMessage, userData, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    void ShowState(bool selected)
    {
        if (Lable == null)
        {
            // The label is looked up once and cached; GetComponentInChildren also checks this
            // object itself.
            Lable = GetComponentInChildren<UILabel>();
        }
        if (Lable != null)
        {
            Lable.color = selected ? ActiveColor : UnactiveColor;
        }
    }
}
