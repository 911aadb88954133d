/*
 * Turns server reward records into NGUI colored text. BuildStrByAAward formats one record and
 * BuildStrByPBAward joins several. CreatMessageBox puts that text under an optional message in an
 * AutoMessageBox.
 */
using System.Collections.Generic;
using System.Text;
using socket_struct;
using UnityEngine;

/// <summary>
/// 奖励的显示: 把服务器下发的奖励(StructReward: type 奖励类型 Encourage_bw, arg1 数量或物品ID, arg2 物品个数)
/// 拼成文字, 或弹出带奖励文字的信息框
/// </summary>
public static class RewardList
{
    /// <summary>
    /// 一项奖励的文字
    /// </summary>
    public static string BuildStrByAAward(StructReward reward)
    {
        if (reward == null)
        {
            return string.Empty;
        }
        // For items, arg1 is the item ID and arg2 the count; an ID that the item data cannot load
        // shows as the plain number.
        if (reward.type == (int)Encourage_bw.Item)
        {
            ClientItemSeed item = new ClientItemSeed();
            string name = item.InitData_bw(reward.arg1) ? item.GetItemNameDoColored_bw() : reward.arg1.ToString();
            // The count follows inside the [ffd205] color tag; for example, an item with count 3
            // gives "name[ffd205]x3[-]".
            return string.Format("{0}[ffd205]x{1}[-]", name, reward.arg2);
        }
        string text = GetAwardTypeText(reward.type);
        // Other types use arg1 as the amount. An unlisted type has empty text, so 500 of it shows
        // as just "[ffd205]x500[-]".
        return string.Format("{0}[ffd205]x{1}[-]", text, reward.arg1);
    }

    /// <summary>
    /// 多项奖励的文字(空格分开)
    /// </summary>
    public static string BuildStrByPBAward(List<StructReward> rewards)
    {
        StringBuilder sb = new StringBuilder();
        if (rewards != null)
        {
            foreach (StructReward reward in rewards)
            {
                // Two spaces are added before every entry once the builder holds any text; a null
                // list gives an empty string.
                if (sb.Length > 0)
                {
                    sb.Append("  ");
                }
                sb.Append(BuildStrByAAward(reward));
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// 在父节点下弹出信息框: 文字后面接奖励
    /// </summary>
    public static GameObject CreatMessageBox(string text, GameObject parent, List<StructReward> rewards, float z = 0f)
    {
        return CreatMessageBox(text, string.Empty, parent, rewards, z);
    }

    public static GameObject CreatMessageBox(string text, string title, GameObject parent, List<StructReward> rewards, float z = 0f)
    {
        // An empty text gives the rewards alone; otherwise the rewards start on a new line below
        // the text.
        string msg = string.IsNullOrEmpty(text) ? BuildStrByPBAward(rewards) : text + "\n" + BuildStrByPBAward(rewards);
        return new AutoMessageBox().Show(msg, title, parent, parent, z);
    }

    //奖励类型的名称(文字表)
    static string GetAwardTypeText(int type)
    {
        // Each known type maps to its name in the text table; any other type returns an empty
        // string.
        switch (type)
        {
            case (int)Encourage_bw.Experience: return ExlDataMgr.GetText(GCGameText_bw.GC_Text_3003);
            case (int)Encourage_bw.Gold: return ExlDataMgr.GetText(GCGameText_bw.GC_Text_3004);
            case (int)Encourage_bw.RongYu: return ExlDataMgr.GetText(GCGameText_bw.GC_Text_3005);
            case (int)Encourage_bw.Stone: return ExlDataMgr.GetText(GCGameText_bw.GC_Text_3006);
            case (int)Encourage_bw.Crystal: return ExlDataMgr.GetText(GCGameText_bw.GC_Text_7006);
            case (int)Encourage_bw.GongXun: return ExlDataMgr.GetText(GCGameText_bw.GC_Text_6005);
            case (int)Encourage_bw.Tili: return ExlDataMgr.GetText(GCGameText_bw.GC_Text_43);
            case (int)Encourage_bw.Ticket: return ExlDataMgr.GetText(GCGameText_bw.GC_Text_9169);
            case (int)Encourage_bw.Friendship: return ExlDataMgr.GetText(9605);
            default: return string.Empty;
        }
    }
}
