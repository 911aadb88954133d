/*
 * A click opens the discussion center. With an NPC id, it opens it first, then sends
 * OpenNPCDialog_bw with that id.
 */
using UnityEngine;

/// <summary>
/// 城镇讨论中心按钮(GuideGlobalMgr_bw._GHDiscuss): 点击打开讨论中心; 点到NPC时(OnClickWithData)打开讨论中心并显示该NPC的对话
/// </summary>
public class DiscussCenterBtn_bw : MonoBehaviour
{
    public GameObject _DiscussCenter;     //讨论中心(带DiscussCenter_bw)

    void OnClick()
    {
        _DiscussCenter.active = true;
    }

    void OnClickWithData(int npcId)
    {
        OnClick();
        _DiscussCenter.SendMessage("OpenNPCDialog_bw", npcId);
    }
}
