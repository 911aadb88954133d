/*
 * Keeps a local record of App Store orders in two text files under Application.persistentDataPath.
 * The request book holds one "id:amount" line per order, and the answer book holds one id per line
 * for answered orders. InitLoadAnswerFile must run before InitLoadRequestFile. Loading requests
 * immediately resends, through GameSendMsg.SendAppStoreBookID, every id not yet in answerInfoData.
 * AppStoreBookInfoResp appends a known, unanswered id to the answer book.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;

using System.Collections.Generic;
public class LoadPersistentData : Singleton<LoadPersistentData>
{

    string requestBookFileName="BWRequestBook.txt";
    string answerBookFileName="BWAnswerBook.txt";

    Dictionary<string, string> requestSaveInfo = new Dictionary<string, string>();
    List<string> answerInfoData = new List<string>();
   

    public void InitLoadAnswerFile()
    {

        ArrayList list = this.LoadFile(Application.persistentDataPath, answerBookFileName);
        if (list != null && list.Count>0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                Debug.Log("LoadAnswerData " + list[i].ToString());
				string strA = list[i].ToString();
				answerInfoData.Add(strA);
            }
        }
        else
        {
            // A missing or empty file is created or opened with nothing written, so later appends
            // have a file to extend.
            CreateOrWriteFile(Application.persistentDataPath,answerBookFileName,string.Empty);
        }
        
    }
    public void InitLoadRequestFile()
    {

        ArrayList list = this.LoadFile(Application.persistentDataPath, requestBookFileName);
        if (list != null && list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                Debug.Log("LoadPersistentData " + list[i]);
                string t = list[i].ToString();
                // Each line must contain ':' with text after it, or a[1] throws. "abc:100" maps
                // abc to 100, and for a repeated id the first line wins.
                string[] a = t.Split(new char[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (!requestSaveInfo.ContainsKey(a[0]))
                {
                    requestSaveInfo[a[0]] = a[1];
                }
            }
            Debug.Log("LOadPersistentDataCount " + requestSaveInfo.Count);
            CheckAppStoreBookId();
        }
        else
        {
            CreateOrWriteFile(Application.persistentDataPath, requestBookFileName, string.Empty);
        }
        
         
    }

    public void AppStoreBookInfoResp(string bookIdMD5)
    {
        if(answerInfoData.Contains(bookIdMD5))
        {
            return;
        }
        if(!requestSaveInfo.ContainsKey(bookIdMD5))
        {
            return;
        }
        CreateOrWriteFile(Application.persistentDataPath, answerBookFileName, bookIdMD5);
    }

    //检查ITUNES订单校验结果
    public void CheckAppStoreBookId()
    { 
        foreach(var item in requestSaveInfo.Keys)
        {
            if (!answerInfoData.Contains(item))
            {
                string tMoney = requestSaveInfo[item];
                //想服务器发送appstore订单
                GameSendMsg.SendAppStoreBookID(item, tMoney);
            }
        }
    }
    public void CreateOrWriteFile(string path, string name, string info)
    {
        StreamWriter sw;
        // The path is joined with "//". A missing file is created, an existing one is appended to,
        // and an empty info only makes sure the file exists.
        FileInfo t = new FileInfo(path + "//" + name);
        if (!t.Exists)
        {
            //如果此文件不存在则创建
            sw = t.CreateText();
        }
        else
        {
            //如果此文件存在则打开
            sw = t.AppendText();
        }
        //以行的形式写入信息
        if (!string.IsNullOrEmpty(info))
            sw.WriteLine(info);
        //关闭流
        sw.Close();
        //销毁流
        sw.Dispose();
    }
    /// <summary>
    /// Returns null when the file cannot be opened. Otherwise it returns every line in order, blank
    /// lines included.
    /// </summary>
    private ArrayList LoadFile(string path, string name)
    {
        //使用流的形式读取
        StreamReader sr = null;
        try
        {
            sr = File.OpenText(path + "//" + name);
        }
        catch (Exception e)
        {
            //路径与名称未找到文件则直接返回空
            return null;
        }
        string line;
        ArrayList arrlist = new ArrayList();
        while ((line = sr.ReadLine()) != null)
        {
            //一行一行的读取
            //将每一行的内容存入数组链表容器中
            arrlist.Add(line);
        }
        //关闭流
        sr.Close();
        //销毁流
        sr.Dispose();
        //将数组链表容器返回
        return arrlist;
    }

    //删除文件夹下的指定文件
    private void DeleteFile(string path, string name)
    {
        File.Delete(path + "//" + name);
    }

    
}
