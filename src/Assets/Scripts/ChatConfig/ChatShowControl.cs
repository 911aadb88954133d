/*
 * Switches between a compact chat box and the full chat window, and moves the compact box between
 * two heights. m_bBottom records which height it sits at, so each move applies its 104-unit shift
 * only once. Enabling always starts with the compact box shown and the full window hidden.
 */
using UnityEngine;

public class ChatShowControl : MonoBehaviour
{
    public GameObject simpleUI;//简单聊天UI
    public GameObject MainUI;//主聊天UI
    bool m_FirstOpenMain = false;
    bool m_bBottom = true;
    //初始化界面
    void Start()
    {
        simpleUI.SetActiveRecursively(true);
    }

    void OnEnable()
    {
        MainUI.SetActiveRecursively(false);
        simpleUI.SetActiveRecursively(true);
    }


    //転換レイアウト
    public void ReposSimpleUI()
    {
        if (m_bBottom)
            SetToTop();
        else
            SetToBottom();
    }

    //設定表示位置Top
    public void SetToTop()
    {
        // The guard keeps repeated calls from stacking offsets: from the bottom, y rises 104 and x
        // resets to 0, and a second call does nothing.
        if (m_bBottom)
        {
            Vector3 pos  = simpleUI.transform.localPosition;
            pos.y        += 104; 
            pos.x        = 0;
            simpleUI.transform.localPosition = pos;
            m_bBottom = false;
        }
    }
    //設定表示位置Bottom
    public void SetToBottom()
    {
        if (!m_bBottom)
        {
            Vector3 pos = simpleUI.transform.localPosition;
            pos.y -= 104; 
            pos.x = 0;
            simpleUI.transform.localPosition = pos;
            m_bBottom = true;
        }
    }
    //主聊天框未打开时切换简易聊天框显示
    public void ShowSimple(bool bshow)
    {
        // The compact box changes only when its state differs and the full window is closed.
        if (simpleUI.active != bshow && !MainUI.activeSelf)
        {
            simpleUI.SetActiveRecursively(bshow);
        }       
    }

    //聊天ボックスのUI表示切り替え。
    void OnClick()
    {
        // A click swaps the two views based on the compact box's active flag.
        if (simpleUI.active)
        {
            simpleUI.SetActiveRecursively(false);
            MainUI.SetActiveRecursively(true);                    
        }
        else
        {
            simpleUI.SetActiveRecursively(true);
            MainUI.SetActiveRecursively(false);            
        }
    }
}
