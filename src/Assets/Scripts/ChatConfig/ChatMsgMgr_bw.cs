/*
 * Lays out one chat entry: either a coloured sender label with a grid of message lines and face
 * icons over them, or, for system messages, a single multi-line channel label. RefreshChatInfo is
 * the entry point: it stores sender data for name clicks and places the grid after the name
 * through ReposCell. AddMsgInfo then builds one line object per wrapped line and drops icons at
 * the text offsets returned by GetWordPosByIndex. Face positions come from the shared
 * ChatConfig_bw instance, so each line is formatted before its icons are read, and clear empties
 * the entry before reuse.
 */
using System;
using UnityEngine;

public class ChatMsgMgr_bw : MonoBehaviour {
    /// <summary>
    /// 他信息列表中的setNode 一个list容器
    /// </summary>
    /// 
    float _cellHeight;
    public bool m_iconInfirstline = false; //表情在外一行
    bool m_bMiltiline = true;
    public UILabel labelrole;
    public UILabel channelLabel;
    private int _curChannel;
    private string _playerName;
    private long _playerID;
    public ChatUI_bw _main;
    public GameObject m_FacePrefab;
    public GameObject m_MsgInfoPrefab;
    public UIFont m_Font24;
    public UIGrid _infoGrid;
    BoxCollider _MsgCollider;
    /// <summary>
    /// Name clicks on system-channel entries open no menu; otherwise the stored sender name and id
    /// go to the main UI's small menu.
    /// </summary>
    private void OnClickName(GameObject obj)
    {
        if(channel == (int)ExlConst_Chat.ChannelSystem)
            return;
        _main.ShowSmallMenu(this.gameObject,obj,_playerName,_playerID);
    }

    public float ReposCell(int channel)
    {
        // Printed width of the name in local units: the font measurement times the label's x
        // scale.
        float texWidth = labelrole.font.MakePrintedSize(labelrole.text, 0, true).x * labelrole.transform.localScale.x;
        Vector3 infoPos = _infoGrid.transform.localPosition;
        // The grid starts 3 units right of where the name ends, e.g. a name at x 10 with width 60
        // puts the grid at 73.
        infoPos.x = labelrole.transform.localPosition.x + texWidth + 3;
        _infoGrid.transform.localPosition = infoPos;
        // Width left for message text up to x 370; with the grid at 73 this returns 297.
        return 370.0f - infoPos.x;
    }

    //清空数据
    public void clear()
    {
        // Destroys every line object and icon under the grid so a reused entry starts empty.
        NGUITools.RemoveChildImmediate(_infoGrid.transform);
        labelrole.text = System.String.Empty;
        channelLabel.text = System.String.Empty;
    }

    //添加信息
    void AddMsgInfo(string str, int channel, int index, string color="")
    {
        GameObject prefabObj = (GameObject)Instantiate(m_MsgInfoPrefab);
        // Parenting under the grid lets Reposition stack the lines in the 35 by 700 cells set
        // next.
        prefabObj.transform.parent = _infoGrid.transform;
        _infoGrid.cellHeight = 35;
        _infoGrid.cellWidth = 700;
        string keyEnd = "";
        // A colour prefix gets the NGUI closing tag "[-]" so the colour covers only this line.
        if (color != string.Empty)
            keyEnd = "[-]";
        string strFormatFace = color + Singleton<ChatConfig_bw>.Instance.FormatFaceString(str) + keyEnd;
        prefabObj.GetComponentInChildren<UILabel>().text = Singleton<ChatConfig_bw>.Instance.SetChatInfoColor(strFormatFace, channel);
        
        Vector3 scale = prefabObj.transform.localScale;
        scale.Set(25, 25, 1);
        prefabObj.transform.localScale = scale;


        // Line heights: 40 for a first line that has faces, 35 for any line without faces, 25 for
        // a later line that has faces. A three-line message whose first line alone has a face adds
        // 40 + 35 + 35 = 110.
        int higeth = 25;
        
        if(index == 0)//计算第一行高度
        {
            if(Singleton<ChatConfig_bw>.Instance.FacePosList.Count == 0)
            {
                m_iconInfirstline = false;
            }
            else
            {
                higeth = 40;
                m_iconInfirstline = true;
            }
        }
        if(Singleton<ChatConfig_bw>.Instance.FacePosList.Count == 0)
        {
            higeth = 35;
        }
        _cellHeight += (higeth);

        // FacePosList is read after FormatFaceString has run on this line; each entry places one
        // icon at the measured offset of its character index.
        for (int i = 0; i < Singleton<ChatConfig_bw>.Instance.FacePosList.Count; i++)
        {

            FacePosIndex data = (FacePosIndex)Singleton<ChatConfig_bw>.Instance.FacePosList[i];
            Vector3 pos = this.GetWordPosByIndex(strFormatFace, data.index);
            SetFaceIcon(data.spriteName, pos, prefabObj.transform);


        }
        _infoGrid.Reposition();
    }
	
    //刷新信息
    public float RefreshChatInfo(string name, string info, int channel, string playerName, long playerID,string vipColor = "")
    {
        this._curChannel = channel;
        this._playerName = playerName;
        this._playerID = playerID;
        float size = 0;
        // Both parts start hidden and only the player-message branch shows them again, so system
        // messages display the channel label alone.
        labelrole.gameObject.SetActiveRecursively(false);
        _infoGrid.gameObject.SetActiveRecursively(false);

        _cellHeight = 0;
        if (name.Length == 0)//系統消息
        {

            channelLabel.multiLine = true;
            channelLabel.lineWidth = 740;
            channelLabel.text = Singleton<ChatConfig_bw>.Instance.SetChannelColor(Singleton<ChatConfig_bw>.Instance.FormatChannelText(channel, info), channel); 
            string [] strs = channelLabel.text.Split('\n');
           

 
            // Height for system messages is 35 per newline-separated line of the final label text,
            // e.g. two lines give 70.
            return strs.Length * 35.0f;
        }
        else
        {
            labelrole.gameObject.SetActiveRecursively(true);
            _infoGrid.gameObject.SetActiveRecursively(true);
        }
		
		
		string nameWithTag = name;
        labelrole.text = Singleton<ChatConfig_bw>.Instance.SetNameColor(nameWithTag, channel);
        
        float len = ReposCell(channel);
        // The line splitter gets the remaining width divided by 24, together with the name font.
        string[] lines = Singleton<ChatConfig_bw>.Instance.MakeChatMsgToLines(info, len / 24.0f, labelrole.font);
        if (m_bMiltiline)
        {

            for (int i = 0; i < lines.Length; i++)
            {
                string item = lines[i];
                AddMsgInfo(item, channel, i, vipColor);

            }
        }
        else
        {
            // Single-line mode shows only the first wrapped line; the small chat box sets this
            // mode through SetMiltiline.
            for(int i = 0; i < 1; i++)
            {
                string item = lines[i];
                AddMsgInfo(item, channel, i, vipColor);
            }
        }
        _infoGrid.Reposition();

        channelLabel.text = Singleton<ChatConfig_bw>.Instance.SetChannelColor(Singleton<ChatConfig_bw>.Instance.FormatChannelText(channel, System.String.Empty), channel); //频道 格式化处理
        // Returned height counts wrapped lines at 35 each, independent of _cellHeight.
        return lines.Length * 35.0f;
    }

    //获取统计高度
    public float getCellHeight()
    {
        return _cellHeight;
    }

    public void SetMiltiline(bool b)
    {
        m_bMiltiline = b;
    }
    //获取文字所在的位置
    public Vector3 GetWordPosByIndex(string msg, int index)
    {
        // Symbols are stripped first so the index counts visible characters; the index must not
        // exceed the stripped length or Substring throws.
        msg = NGUITools.StripSymbols(msg);
        string str = msg.Substring(0, index);

        Vector2 stringlen = labelrole.font.MakePrintedSize(str, 0, true);
        Vector3 pos = new Vector3(0, 0, 0); 
        pos.x = stringlen.x ;
        // Only x carries the measured width; y is a fixed 0.5 offset.
        pos.y += 0.5f;

        return pos;
    }

    //添加表情图标
    void SetFaceIcon(string imgName, Vector3 pos,Transform mFather)
    {
        GameObject signObj = (GameObject)Instantiate(m_FacePrefab);
        // The icon is parented to the line object, so its local position is in that line's space,
        // which AddMsgInfo scales by 25.
        signObj.transform.parent = mFather;
        UISprite Sprite = signObj.GetComponentInChildren<UISprite>();
        Sprite.spriteName = imgName;

        Vector3 scale = signObj.transform.localScale;
        scale.Set(1.5f, 1.5f, 1);
        signObj.transform.localScale = scale;
        signObj.transform.localPosition = pos;
    }
    void MakeStringToImg(string info)
    {
        string[] lines = info.Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
        }
    }
    /// <summary>
    /// Current channel, set by RefreshChatInfo and checked by OnClickName.
    /// </summary>
    public int channel { get { return _curChannel; } set { this._curChannel = value; } }
    void OnEnable()
    {
    }
}
