/*
 * Keeps sibling radio buttons exclusive. A click, an OnChooseButton call, or Start with Startstate
 * set marks every other UIRadioButton under the same parent as unselected, marks this one as
 * selected and sends user_data to each receiver. ShowState sets the background sprite and the
 * _Selected flag that the UnactiveSprite setter checks.
 */
using UnityEngine;

/// <summary>
/// 单选按钮: 同一父节点下的单选按钮互斥; 选中时用 ActiveSprite, 未选中用 UnactiveSprite;
/// 点击时把 user_data 发给 user_data_recvs 上的 user_data_send_name 方法
/// </summary>
public class UIRadioButton : MonoBehaviour
{
    public bool Startstate;                 //开始时是否选中
    public UISprite Background;             //按钮底图(空时取子节点上的)
    public string ActiveSprite;             //选中时的图片
    public object user_data;                //点击时发出的数据
    public GameObject[] user_data_recvs;    //接收者
    public string user_data_send_name;      //接收方法名

    private string _UnactiveSprite;
    private bool _Selected;

    /// <summary>
    /// 未选中时的图片(改了立即生效)
    /// </summary>
    public string UnactiveSprite
    {
        get { return _UnactiveSprite; }
        set
        {
            _UnactiveSprite = value;
            if (!_Selected)
            {
                ShowState(false);
            }
        }
    }

    void Start()
    {
        if (Startstate)
        {
            // Selecting at start goes through OnClick, so the receivers also get user_data.
            OnClick();
        }
        else
        {
            ShowState(false);
        }
    }

    void OnClick()
    {
        Transform parent = transform.parent;
        if (parent != null)
        {
            // Only direct children of the parent are checked, not deeper descendants.
            for (int i = 0; i < parent.childCount; i++)
            {
                UIRadioButton other = parent.GetChild(i).GetComponent<UIRadioButton>();
                if (other != null && other != this)
                {
                    other.ShowState(false);
                }
            }
        }
        ShowState(true);

        if (user_data_recvs != null && !string.IsNullOrEmpty(user_data_send_name))
        {
            foreach (GameObject recv in user_data_recvs)
            {
                if (recv != null)
                {
                    // DontRequireReceiver lets a receiver lack the method without an error, and
                    // null receivers are skipped.
                    recv.SendMessage(user_data_send_name, user_data, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    //代码选中(如选服界面选中上次的区): 同点击
    void OnChooseButton()
    {
        OnClick();
    }

    void ShowState(bool selected)
    {
        _Selected = selected;
        if (Background == null)
        {
            // When not set in the inspector, the background is looked up among the children on
            // first use.
            Background = GetComponentInChildren<UISprite>();
        }
        string sprite = selected ? ActiveSprite : _UnactiveSprite;
        // An empty sprite name leaves the current sprite in place, for example before
        // UnactiveSprite has been set.
        if (Background != null && !string.IsNullOrEmpty(sprite))
        {
            Background.spriteName = sprite;
        }
    }
}
