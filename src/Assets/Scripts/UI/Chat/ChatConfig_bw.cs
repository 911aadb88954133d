/*
 * Holds chat display settings and the helpers that handle face-icon keys and NGUI colour tags. The
 * static constructor fills the colour tables. InitFaceKeyDictList must run before any key lookup,
 * because it builds FaceKeyDict and mKeyList from an atlas's sprite list. After that,
 * FormatFaceString blanks out each key with spaces and records where it was. MakeChatMsgToLines
 * keeps a key together when line wrapping cuts it across two lines. GetWordPosByIndex measures the
 * x offset of a character, and SetFaceIcon places a sprite at that offset. The key tables are
 * static, so every instance shares them.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using UnityEngine;


/// <summary>
/// One face icon found by FormatFaceString: index is where its five spaces start in the returned
/// string, and spriteName is the atlas sprite its key maps to.
/// </summary>
public struct FacePosIndex
{
    public int index;
    public string spriteName;
    public FacePosIndex(int id,string k)
    {
        index = id;
        spriteName = k;
    }
}

public class ChatConfig_bw : Singleton<ChatConfig_bw>
{
    /// <summary>
    /// Only slots 0 to 4 are filled by the static constructor; slot 5 keeps the default Color
    /// value.
    /// </summary>
    public static readonly Color[] _commonColor = new Color[6];
    /// <summary>
    /// Hex colours without '#', wrapped as NGUI [rrggbb] tags by SetChannelColor; valid indices run
    /// from 0 to 6.
    /// </summary>
    public static readonly string[] _commonColorString = new string[7];
    public static readonly string[] NameColorString = new string[7];
    public static readonly string[] InfoColorString = new string[7];

    /// <summary>
    /// SetNameColor uses this for every in-range index instead of a NameColorString entry.
    /// </summary>
    public static readonly string _nameColor = "96ccf9";

    /// <summary>
    /// Character length of a face key such as /F001, and also the number of spaces that replace a
    /// key.
    /// </summary>
    public static readonly int m_iconWidth = 5;

    /// <summary>
    /// Maps a key such as /F007 to an atlas sprite name; filled by InitFaceKeyDictList.
    /// </summary>
    public static Dictionary<string, string> FaceKeyDict = new Dictionary<string, string>();

    private static string mChatFacePrefab = "Textures_New/UI/chat/chatFace";
    /// <summary>
    /// Holds the same keys as FaceKeyDict, in atlas sprite order.
    /// </summary>
    public static List<string> mKeyList = new List<string>();

    // 存储表情的图标名和位置，为逐字输出用
    public ArrayList FacePosList = new ArrayList();


    /// <summary>
    /// Runs once before the type is first used, so the tables are filled before any formatting
    /// method reads them.
    /// </summary>
    static ChatConfig_bw()
    {
        // 存储聊天界面的颜色
        _commonColor[0] = Color.white;
        _commonColor[1] = new Color(1f, 0.608f, 0f);
        _commonColor[2] = Color.red;
        _commonColor[3] = Color.yellow;
        _commonColor[4] = new Color(0f, 0.5647f, 0.9725f);

        _commonColorString[0] = "ffffff";
        _commonColorString[1] = "fbf59a";
        _commonColorString[2] = "00c800";
        _commonColorString[3] = "c697f7";
        _commonColorString[4] = "0090f8";
        _commonColorString[5] = "f80000";
        _commonColorString[6] = "ffffff";

        NameColorString[0] = "ffffff";
        NameColorString[1] = "fbf59a";
        NameColorString[2] = "f86800";
        NameColorString[3] = "00c800";
        NameColorString[4] = "c898f8";
        NameColorString[5] = "ff0000";
        NameColorString[6] = "ffffff";

        InfoColorString[0] = "ffffff";
        InfoColorString[1] = "fbf59a";
        InfoColorString[2] = "00c800";
        InfoColorString[3] = "c697f7";
        InfoColorString[4] = "0090f8";
        InfoColorString[5] = "ff0000";
        InfoColorString[6] = "ffffff";

        m_iconWidth = 5;
    }

    
    // ### FaceKeyDict相关代码

    // 把FaceKeyDict清空
    public void ClearFaceKeyList()
    {
        // Both collections are cleared together, so every key in mKeyList has an entry in
        // FaceKeyDict.
        FaceKeyDict.Clear();
        mKeyList.Clear();
    }
    
    // 向 FaceKeyDict添加元素
    public void FaceKeyAppend(string key, string txtName)
    {
        // Dictionary.Add throws on a duplicate key, so the table must be cleared before it is
        // rebuilt, as InitFaceKeyDictList does.
        FaceKeyDict.Add(key, txtName);
    }
    
    // 查找FaceKeyDict里是否存在给定表情键
    public bool FindFaceKey(string keyStr)
    {
        return FaceKeyDict.ContainsKey(keyStr);
    }
    

    // 格式化表情字符串， 将字符串的表情相关部分剔除，并且用空格替代，存储位置，替换后的字符串返回
    public string FormatFaceString(string str)
    {
        // FacePosList holds only the positions from the latest call, so reading it after another
        // call gives that call's positions.
        FacePosList.Clear();                // 先清空


        string formatstr = NGUITools.StripSymbols(str);
        string newStr = formatstr;

        int subPos = 0;
        int subWidth = m_iconWidth;
        // Example: with /F001 registered, "hi/F001x" finds '/' at 2, and 2 <= 8 - 5, so /F001 is
        // tested and matches. The result is "hi     x", FacePosList gets (2, sprite name), and
        // scanning resumes at 7. The loop ends once subPos passes the length.
        while(subPos <= newStr.Length)
        {
            // The search runs on formatstr but slices newStr. This lines up because each
            // replacement swaps five characters for five spaces, so both strings keep the same
            // length and positions.
            int index = formatstr.IndexOf("/", subPos);
            // A '/' too close to the end to start a full key is skipped.
            if(index >= 0 && index <= newStr.Length - subWidth)
            {
                string temp = newStr.Substring(index, subWidth);
                if(FindFaceKey(temp))
                {
                    newStr = newStr.Remove(index, ChatConfig_bw.m_iconWidth);
                    newStr = newStr.Insert(index, "     ");

                    FacePosIndex posIndex = new FacePosIndex(index, FaceKeyDict[temp]);
                    FacePosList.Add(posIndex);

                    // 跳过  /F001 部分
                    subPos = index +  m_iconWidth;
                    continue;
                }
            }

            // On a miss the search restarts one character later, so a '/' that is not a key is
            // found again until subPos moves past it.
            subPos++;

        }


        return newStr;
    }

    // 根据索引值获得字符对应的位置 （此函数用于，图标宽度为0情况下计算出所占的自符串位置）
    public Vector3 GetWordPosByIndex(string msg, int index, UIFont font)
    {
        string str = NGUITools.StripSymbols(msg);
        // index must not exceed the stripped message length, or Substring throws.
        string subString = str.Substring(0, index);
        // Only the printed width of the prefix is used, giving the horizontal offset where the
        // character at index starts; y and z stay 0.
        Vector2 bound = font.MakePrintedSize(subString, 0, true);
        
        Vector3 pos = new Vector3(0,0,0);
        pos.x = bound.x;

        return pos;
    }

   // 传入名字 
   //  位置
   //  图标对象的父物体
   //  图片 创建出图片

    public void SetFaceIcon(string imgName,Vector3 pos,Transform mFather,GameObject faceImg)
    {
         // Reparents first, so the scale and position set below are local to mFather.
         faceImg.transform.parent = mFather;

         faceImg.GetComponent<UISprite>().spriteName = imgName;
         Vector3 numScale = faceImg.transform.localScale;
         // Replaces whatever scale the object had with 1.5 on x and y.
         numScale.Set(1.5f, 1.5f, 1f);
         faceImg.transform.localScale = numScale;

         faceImg.transform.localPosition = pos;          
                  

    }

    // ### 颜色相关处理
    // 格式化通信渠道字符串
    public string FormatChannelText(int channel, string data)
    {
        // The channel number is offset by 6 into the text table. Line breaks are removed from data
        // so the entry stays on one line.
        string channelText = ExlDataMgr.GetText(6 + channel);
        string channelData = data.Replace("\r", string.Empty);
        channelData = channelData.Replace("\n", string.Empty);
        return channelText + channelData;
    }
    
    // 设置通讯渠道颜色
    public string SetChannelColor(string data, int color)
    {
        // Example: color 2 gives "[00c800]" + data + "[-]", an NGUI colour tag pair. An index
        // outside 0 to 6 returns data untagged.
        if (color >= 0 && color < _commonColorString.Length)
        {

            string colorStr = string.Format("[{0}]", _commonColorString[color]);

            colorStr += data;
            colorStr += "[-]";

            return colorStr;
        }
        return data;
    }


    // 打印名字的颜色
    public string SetNameColor(string data, int color)
    {
        // The index only decides whether a tag is added; the tag colour is always _nameColor.
        if (color >= 0 && color < NameColorString.Length)
        {
            string colorStr = string.Format("[{0}]", _nameColor);

            colorStr += data;
            colorStr += "[-]";

            return colorStr;
        }
        return data;
    }

    // 打印聊天颜色
    public string SetChatInfoColor(string data,int color)
    {
        if (color >= 0 && color < InfoColorString.Length)
        {
            string colorStr = string.Format("[{0}]", InfoColorString[color]);

            colorStr += data;
            colorStr += "[-]";

            return colorStr;
        }
        return data;
    }
    
    // 分离聊天信息排版字符串
    public string[] MakeChatMsgToLines(string str, float width, UIFont font)
    {
        str = NGUITools.StripSymbols(str);    

        // GetPrintText wraps the text to width and inserts newlines, which are split into lines
        // here; a face key can end up cut across two lines.
        string[] printText = font.GetPrintText(str, width, true, true).Split(new char[] { '\n' });

        int length = printText.Length;
        // The last line has no following line to borrow from, so the loop stops one line early.
        for (int i = 0; i < length - 1; i++)
		{
            // 判断是否以xxx/f 结尾
		    int checkIdx = printText[i].LastIndexOf('/');
            if (checkIdx == -1)
                continue;


            // 是则判断是否收尾适配表情Key
            int checkLen = printText[i].Length - checkIdx;
            if (checkLen < m_iconWidth)
            {
                // 取不完一个Key，则继续取，看是否适配key
                if (printText[i + 1].Length < m_iconWidth - checkLen)
                {
                    if (i + 1 == length)
                    {
                        return printText;
                    }
                    {
                        // 如果长度不够添加的key长度， 则放入下面的内容中
                        continue;
                    }
                }
                else
                {
                    // Example: line "abc/F0" followed by "01xyz" gives checkIdx 3 and checkLen 3,
                    // so tempKey is "/F0" + "01" = "/F001". If that key is registered, the line
                    // becomes "abc/F001" and the next line "  xyz"; the spaces keep the next
                    // line's length.
                    string tempKey = printText[i].Substring(checkIdx, checkLen) + printText[i + 1].Substring(0, m_iconWidth - checkLen);
                    if (FindFaceKey(tempKey))
                    {
                        printText[i] = printText[i].Remove(checkIdx, checkLen);
                        printText[i] = printText[i].Insert(checkIdx, tempKey);
                        printText[i + 1] = printText[i + 1].Remove(0, m_iconWidth - checkLen);
                        string tabStr = string.Empty;
                        for (int j = 0; j < m_iconWidth - checkLen; j++)
                        {
                            tabStr += " ";
                        }
                        printText[i + 1] = printText[i + 1].Insert(0, tabStr);
                    }
                }
            }
        }
        return printText;
    }
    

    // 初始化 face Key - id 表
    public void InitFaceKeyDictList(UIAtlas faceAtlas)
    {
        // Clears first, so running again with another atlas does not hit duplicate-key exceptions.
        ClearFaceKeyList();
        int count = faceAtlas.spriteList.Count;
        List<UIAtlas.Sprite> sprs = faceAtlas.spriteList;

        for (int i = 0; i < count; ++i)
        {
            string key = i.ToString();

            // Pads the index to three digits: 5 gives /F005, 42 gives /F042 and 123 gives /F123.
            // The key a sprite gets depends on its position in the atlas sprite list.
            if (i < 10)
            {
                key = "00" + i.ToString();
            }
            else if (i >= 10 && i < 100)
            {
                key = "0" + i.ToString();
            }

            mKeyList.Add("/F" + key);
            FaceKeyAppend("/F" + key, sprs[i].name);
        }
    }

}
