/// <summary>
/// GMCommond.
/// GM commond
/// </summary>
using UnityEngine;
using System.Collections.Generic;
using System;

public delegate void GMCommondDelegate_bw(string cmd, string[] args);

public class GMCommond_bw : Singleton<GMCommond_bw>
{
    /// <summary>
    /// Maps the first word of a console line to its handler. Lookups use the default case-sensitive
    /// comparer, so "addPVP" and "addpvp" are different keys.
    /// </summary>
    private Dictionary<string, GMCommondDelegate_bw> gmList = new Dictionary<string, GMCommondDelegate_bw>();

    /// <summary>
    /// Each command name must be unique, because a second Add with the same key throws in this
    /// constructor.
    /// </summary>
    public GMCommond_bw()
    {
        gmList.Add("getitem", new GMCommondDelegate_bw(CommandGetItem));
        gmList.Add("levelup", new GMCommondDelegate_bw(Command2Server));
        gmList.Add("addgold", new GMCommondDelegate_bw(Command2Server));
        gmList.Add("addexploit", new GMCommondDelegate_bw(Command2Server));
        gmList.Add("addfinestone", new GMCommondDelegate_bw(Command2Server));
        gmList.Add("addcrystal", new GMCommondDelegate_bw(Command2Server));
        gmList.Add("addticket", new GMCommondDelegate_bw(Command2Server));
        gmList.Add("clearcache", new GMCommondDelegate_bw(ClearCache));
        gmList.Add("getmingge", new GMCommondDelegate_bw(Command2Server));
        gmList.Add("addhonor", new GMCommondDelegate_bw(Command2Server));

        gmList.Add("addenergy", new GMCommondDelegate_bw(Command2Server));
		//紫钻，vip升级
        gmList.Add("viplevel", new GMCommondDelegate_bw(Command2Server));
		//PVP挑战次数
		gmList.Add ("addpvpcount", new GMCommondDelegate_bw (CommandAddPvpCount));
		//add liveness命令
		gmList.Add("liveness", new GMCommondDelegate_bw(Command2Server));
		//add pvpvp
		gmList.Add("addPVP", new GMCommondDelegate_bw(Command2Server));
		//add pvai
		gmList.Add("addPVAI", new GMCommondDelegate_bw(Command2Server));
		// add notice command
		gmList.Add("notice", new GMCommondDelegate_bw(Command2Server));

		gmList.Add("addMorePVE", new GMCommondDelegate_bw(Command2Server));

		gmList.Add("hideplayer", new GMCommondDelegate_bw(_NetRoleHideStatus));
		gmList.Add("addchip", new GMCommondDelegate_bw(Command2Server));
		gmList.Add("setRoleData", new GMCommondDelegate_bw(Command2Server));
		gmList.Add ("addfriendship", new GMCommondDelegate_bw (Command2Server));
		gmList.Add ("addbless", new GMCommondDelegate_bw (Command2Server));

    }

	//vip升级
	private void VipLevelUp(string strsz , string[] strAward)
	{
		if(strAward.Length==1)
		{
			Game.MonitorUpdateVIPLv_bw(Convert.ToInt32(strAward[0]));
		}
	}

	private void ClearCache(string strsz , string[] strAward)
	{
		// Blanks four PlayerPrefs entries, and Save flushes them before the prompt is shown.
		PlayerPrefs.SetString("arther_user", string.Empty);
		PlayerPrefs.SetString("arther_pwd", string.Empty);
		PlayerPrefs.SetString("Music_Effect", "");
		PlayerPrefs.SetString("Music_Back", "");
		PlayerPrefs.Save();
		Game.MonitorPromptCenter_bw (0, "PleaseCloseYourClient!!!!!!!!!" , 2);
	}

	private void _NetRoleHideStatus(string strsz , string[] strAward)
	{
		// Needs at least one integer argument. With none, strAward[0] throws
		// IndexOutOfRangeException, and non-numeric text makes Convert.ToInt32 throw
		// FormatException.
		GameSendMsg.GameCityPlayerHidden_bw (Convert.ToInt32(strAward[0]));
	}

	private void Command2Server(string strsz , string[] strAward)
	{
		GameSendMsg.TransmitTest_bw (strsz, strAward);
	}


	private void CommandAddPvpCount(string strsz , string[] strAward)
	{
		GameSendMsg.PvpCountAddition_bw();
	}

    private void CommandGetItem(string strsz, string[] strAward)
    {
        // Without arguments nothing happens. Only the first argument is checked locally, as an
        // item-table index, and any further arguments are forwarded with it untouched.
        if (strAward.Length >= 1)
        {		
            if(ExlDataMgr.Item.GetRowByIndex(Convert.ToInt32(strAward[0])) !=null)
            {
                GameSendMsg.TransmitTest_bw(strsz, strAward);
            }
            else
            {
                Game.ShowSystemText(GCGameText_bw.GC_Text_102);
            }				
        }		
    }
    
    public static void Execute(string str)
    {
        // Splits on spaces and drops empty pieces: "getitem  1001 5" gives command "getitem" with
        // args ["1001","5"]. A blank line gives no pieces, so argsLen is -1 and nothing runs.
        char[] commandSeperator = new char[] { ' ' };
        string[] args = str.Split(commandSeperator, StringSplitOptions.RemoveEmptyEntries);
        int argsLen = args.Length - 1;
        if (argsLen >= 0)
        {
            GMCommondDelegate_bw commondDelegate;
            // For an unknown word TryGetValue leaves the delegate null, and text GC_Text_2 is
            // shown instead.
            Singleton<GMCommond_bw>.Instance.gmList.TryGetValue(args[0], out commondDelegate);
            if (commondDelegate != null)
            {
                string[] cmdArgs = new string[argsLen];
                Array.Copy(args, 1, cmdArgs, 0, argsLen);
                commondDelegate(args[0], cmdArgs);
            }
            else
            {
                Game.ShowSystemText(GCGameText_bw.GC_Text_2);
            }
        }
    }
}
