/*
 * Queues messages from WndDebug_bw in a static list, also sending them to Debug.Log, and each
 * frame moves the queued messages into the assigned UITextList and empties the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class TopLogWindowEx_bw : MonoBehaviour {
    public  UITextList _UILabelList = null;

    private static List<string> _LogList = new List<string>();

    // Update is called once per frame
    void Update()
    {
        foreach (string newLog in _LogList)
        {
            _UILabelList.Add(newLog);    
        }
        _LogList.Clear();

    }

    public static void WndDebug_bw(string newLog)
    {
        _LogList.Add(newLog);
        Debug.Log(newLog);
    }

    void ClearLogList_bw()
    {
        _UILabelList.Clear();
    }

}
