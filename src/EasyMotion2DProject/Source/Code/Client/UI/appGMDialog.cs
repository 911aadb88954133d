/*
 * Runs the mail and GM feedback panel. Start builds one row for each entry in
 * Game.InforMgr.InforListzs and sets the input counter. Selecting a row through LookInfo marks
 * that mail as opened, shows its content and slides the detail view in. OnSubmit sends the title
 * and body together with the option chosen through OnOptionChange, then confirms and clears both
 * inputs. Mail state 0 means not yet opened and 1 means opened.
 */
using System;

using UnityEngine;

public class appGMDialog : MonoBehaviour
{
    public UICheckbox[] m_checkList;
    public UIImageButton m_submit;
    public UIInput m_titleInput;
    public UIInput m_contextInput;

    public GameObject Set_center;
    public GameObject Email;
    public GameObject GM;
    public GameObject LkInfo;
    public UILabel Number2;
    public GameObject Email_xiangqing;
    public GameObject Emailzs;
    public GameObject EmailEffect;

    public UILabel _NumCount;//输入框中文字数目
    public UILabel _ContextInput;

    private bool _Numbol = false;
    /// <summary>
    /// The option sent with GM submissions; it stays 1 until a SettingOptionControl calls
    /// OnOptionChange.
    /// </summary>
    int intOptuon = 1;
    private static readonly int MaxInputNum = 90;
    // Use this for initialization
    void Start()
    {
        EmailEffect = GameObject.Find("Email");
        CreatEmailList();
        _NumCount.text = string.Format("[00ff00]{0:d}[-] / {1:d}", 0, MaxInputNum);
    }
    void Update()
    {
        // Counting starts only after NumCount has set _Numbol. Newlines and '|' are not counted
        // and the shown number is capped at 90, so 95 characters display as 90 / 90; the input
        // itself is not trimmed here.
        if (_Numbol)
        {
            string str = _ContextInput.text;
            str = str.Replace("\n", string.Empty);
            str = str.Replace("|", string.Empty);
            int count = str.Length;
            if (count > MaxInputNum)
            {
                _NumCount.text = string.Format("[00ff00]{0:d}[-] / {1:d}", MaxInputNum, MaxInputNum);
            }
            else
            {
                _NumCount.text = string.Format("[00ff00]{0:d}[-] / {1:d}", count, MaxInputNum);
            }          
        }
    }

    private void NumCount()
    {
        _Numbol = true;
    }

    /// <summary>
    /// Turns a beginTime shaped like Y-M-D h:m into Y, M and D, each followed by its localized unit
    /// text (9429, 9430, 9431). The part after the space is dropped, and any pieces past the third
    /// are ignored.
    /// </summary>
    public string FromTimes(socket_struct.StructActivityInfo Actinfo)
    {
        string LastTime = string.Empty;
        string Time = Actinfo.beginTime;
        string[] times1 = Time.Split(new char[] { '-' });
        int indx = 0;
        foreach (var s in times1)
        {
            if (indx == 0)
            {
                LastTime = LastTime + s + ExlDataMgr.GetText(9429);
            }
            if (indx == 1)
            {
                LastTime = LastTime + s + ExlDataMgr.GetText(9430);
            }
            if (indx == 2)
            {
                string[] times2 = s.Split(new char[] { ' ' });
                int d = 0;
                foreach (var m in times2)
                {
                    if (d == 0)
                    {
                        LastTime = LastTime + m + ExlDataMgr.GetText(9431);
                    }
                    d++;
                }
            }
            indx++;
        }
        return LastTime;
    }


    private void CreatEmailList()
    {
        int indy = 0;
        foreach (var sp in Game.InforMgr.InforListzs)
        {
            // Each row is a child copy of Emailzs under Email_xiangqing; dragging it moves the
            // whole list, and its button message targets this dialog.
            var emos = NGUITools.AddChild(Email_xiangqing, Emailzs);
           
            var ev = emos.GetComponent<LookInfoContentLab>();

            ev.EmailId = sp.mailId;
            ev.EmailState = sp.state;
            ev.EmNameLab.text = sp.title;
            ev.EmTime1Lab.text = sp.time;
            ev.EmTime2Lab.text = string.Empty;

            if (sp.state == 1)
            {
                ev.xinfeng.spriteName = "xinfen_2";
            }
            var drag = emos.GetComponent<UIDragObject>();
            drag.target = Email_xiangqing.transform;

            var bt = emos.GetComponent<UIButtonMessage>();
            bt.target = gameObject;
            indy++;
        }
        // Number2 shows how many rows were built.
        Number2.text = indy.ToString();
    }

    private void LookInfo(GameObject obj)
    {
        LookInfoContentLab aw = obj.GetComponent<LookInfoContentLab>();
        // Only a not-yet-opened mail sends ClickEmail; reopening a mail sends nothing.
        if (aw.EmailState == 0)
        {
            GameSendMsg.ClickEmail(aw.EmailId);
        }

        int a = 0;
        foreach (var s in Game.InforMgr.InforListzs)
        {
            if (s.mailId == aw.EmailId)
            {
                // The state is set before the unopened count below, so the mail just opened
                // already counts as opened.
                s.state = 1;
                aw.xinfeng.spriteName = "xinfen_2";
                LookInfoContentLab el = LkInfo.GetComponent<LookInfoContentLab>();

                el.AnameLab.text = s.title;
                el.contentLab.text = s.content;
                el.contentLab.transform.localPosition = new Vector3(-240f, 112f, -1);
                // Moving Email and GM 1480 units to either side and LkInfo to the centre swaps the
                // visible panel to the detail view.
                Email.transform.localPosition = new Vector3(-1480f, 0f, -15f);
                GM.transform.localPosition = new Vector3(1480f, 0f, -15f);
                LkInfo.transform.localPosition = new Vector3(0f, 0f, -15f);




            }
            if (s.state == 0)
            {
                a++;
            }
        }
        // The mail effect gets 0 when no mail in the list is still unopened and 1 otherwise;
        // DontRequireReceiver means no error if nothing handles the message.
        if (a == 0)
        {
            EmailEffect.SendMessage("EffectTorF", 0, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            EmailEffect.SendMessage("EffectTorF", 1, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void OnOptionChange(int option)
    {
        intOptuon = option;
    }

    public int getCheckType()
    {
        // Returns the index of the first checked box, or -1 when none is checked.
        for (int i = 0; i < m_checkList.Length; ++i)
        {
            if (m_checkList[i].isChecked)
            {
                return i;
            }
        }
        return -1;
    }

    public void OnSubmit()
    {
        // An empty title stops the submission with a system message; an empty body is still sent.
        if (m_titleInput.text.Length == 0)
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_9404, new object[] { });
            return;
        }

        //发消息
        int checktpye = getCheckType();
        string w1 = m_contextInput.text;
        string w2 = m_titleInput.text;

        GameSendMsg.SendSeetingGM(intOptuon, w2, w1);
        MasBox();
    }
    private void MasBox()
    {
        string text = string.Empty;
        text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9144);

        string str = ExlDataMgr.GetText(9004);
        GameObject obj = Set_center;
        AutoMessageBox bao = new AutoMessageBox();
        bao.Show(text, str, obj, obj, -500);

        // Clearing the inputs after the box means the next submission starts blank.
        Reset();
    }
    private void SetTextTip()
    {
        // Shows the same confirmation as a floating text tip instead of a message box, then clears
        // the inputs.
        TextTip.Add("PrefabN/UI/TextTip", Set_center, ExlDataMgr.GetText(GCGameText_bw.GC_Text_9144), Color.green, new Vector3(0f, 20f, 0f));
        Reset();

    }
    private void Reset()
    {
        m_contextInput.text = string.Empty;
        m_titleInput.text = string.Empty;
    }
}
