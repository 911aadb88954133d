/*
 * Log row that shows the text given to InitData in its label.
 */
using UnityEngine;
using socket_StructPlayer_0018;

public class LeagueLogItem : MonoBehaviour 
{

    public UILabel m_LogInfo;

	public void InitData(string log)
    {
        m_LogInfo.text = log;
    }

}
