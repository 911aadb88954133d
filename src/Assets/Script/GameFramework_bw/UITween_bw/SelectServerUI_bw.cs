/*
 * Login server picker that lists the gates from Singleton<Game>.Instance._GateInfoList as radio
 * buttons; choosing a gate lists that gate's servers. Choosing a server splits its "host:port"
 * string into GameIpConfig_bw.LogicServerIP and LogicServerPort, sets the game's _ServerID and
 * saves the choice in PlayerPrefs, so the next visit reselects it. "CurrServerId" holds the gate
 * and "ChildServerId" the server. The list is requested on first enable and rebuilt whenever
 * GetCurServerListEvt fires. OnClickServer, and OnChooseServer_bw when auto login is on, then ask
 * the parent panel to enter.
 */
using socket_struct;
using UnityEngine;

public class SelectServerUI_bw : UITweenPosition
{
	
	/// <summary>
	/// Holds the created gate buttons. UITweenPosition.Visible finds this component by object name
	/// and reads this array to refresh each gate's new-server marker.
	/// </summary>
	public GameObject[] _SeList;
	public Transform _Serverlist;
	public GameObject _ServerListPrefeb;
	public Transform _GateInfoList;
    public GameObject _ServerInfoPrefab;
    public UIImageButton _DelRole;	
	public TipsMgr_bw _TipsCentre;
	
	private UIGrid _UiGrid;
    private UIGrid _InfoGrid;
	
	private GameObject[] _ServerInfoList;
	private GameObject[] _ServerGateList;
    public PanelController_bw _ParentPanel;

    private bool _beInit=false;


	void Start()
	{
    
		if(_Serverlist != null)
			_UiGrid = _Serverlist.gameObject.GetComponent<UIGrid>();

        if (_DelRole != null)
            _DelRole.enable = false;
        // Builds from whatever gate list the game already holds; the reply to the request sent in
        // OnEnable rebuilds it through the event.
        OnGetServerList_bw();
    
	}
    void OnEnable()
    {
        Singleton<Game>.Instance.GetCurServerListEvt += OnGetServerList_bw;
        // Only the first enable sends a request; later enables just subscribe to the event again.
        if(_beInit==false)
        {
            _beInit=true;
        }
        else
        {
            return ;
        }
        // When switching role, the socket is reopened to the login server and the list is
        // requested from ConnectCallBack_bw once connected.
        if(Singleton<Game>.Instance._IsChangeRole)
        {
            Game.ClientNetWork.SocketClose();
            Game.ClientNetWork.SocketConnect(GameIpConfig_bw.LoginServerIp, GameIpConfig_bw.LoginServerPort, ConnectCallBack_bw);
            
        }
        else
        {
            GameSendMsg.SendGainServerList(Singleton<Game>.Instance._UserID, GamePlayerConfig_bw.ChannelType);
        }
    }

    void OnDisable()
    {
    
        Singleton<Game>.Instance.GetCurServerListEvt -= OnGetServerList_bw;
        
    }

    void ConnectCallBack_bw()
    {
        GameSendMsg.SendGainServerList(Singleton<Game>.Instance._UserID, GamePlayerConfig_bw.ChannelType);
    }

    void EnterSceneHandler()
    {
       
    }
	
    void OnGetServerList_bw()
    {      
        // Clears the gate buttons before rebuilding. With an empty gate list nothing is rebuilt,
        // and the server list is left as it was.
        NGUITools.RemoveChildImmediate(_UiGrid.transform);                

       if (Singleton<Game>.Instance._GateInfoList.Count > 0)
       {
           _ServerGateList = new GameObject[Singleton<Game>.Instance._GateInfoList.Count];
           _SeList = new GameObject[Singleton<Game>.Instance._GateInfoList.Count]; 
           
           for(int i=0;i< Singleton<Game>.Instance._GateInfoList.Count;i++)
            {
                StructGateInfo gate = Singleton<Game>.Instance._GateInfoList[i];
                _ServerGateList[i] = AddServerInfo_bw(gate, i);
            }     

            SelectGate_bw();
            
       }       
      
    }

    /// <summary>
    /// Returns null when a reference or the gate is missing, which leaves that slot of both arrays
    /// null.
    /// </summary>
    private GameObject AddServerInfo_bw(StructGateInfo gate,int i)
    {
        if (_Serverlist != null && _ServerListPrefeb != null &&gate!=null)
        {
            Transform tempTraams = _ServerListPrefeb.transform;

            // The button copies the prefab's position and scale and takes this panel's rotation;
            // the grid repositions it on its next update.
            GameObject serverInfo = (GameObject)GameObject.Instantiate(_ServerListPrefeb, tempTraams.position, transform.rotation);
            _SeList[i] = serverInfo;
            UIDragObject drag = serverInfo.GetComponent<UIDragObject>();
            drag.target = _Serverlist;          

            serverInfo.transform.parent = _Serverlist;
            serverInfo.transform.localScale = tempTraams.localScale;

            if (_UiGrid != null)
                _UiGrid.repositionNow = true;
            UIRadioButton radio = serverInfo.GetComponent<UIRadioButton>();

          
            serverInfo.GetComponentInChildren<ServerItemUI_bw>().Init_bw(gate.gate_name,gate.newServer);
            serverInfo.GetComponentInChildren<ServerItemUI_bw>().QufuId = gate.newServer;
            // This key is overwritten for each gate, so after the loop it holds the last gate's
            // newServer value.
            PlayerPrefs.SetInt("AddnewServer", gate.newServer);
            // When chosen, the radio button is set to send this gate to this object under the name
            // OnChooseGate_bw.
            radio.user_data = gate;
            radio.user_data_recvs = new GameObject[1];
            radio.user_data_recvs[0] = gameObject;
            radio.user_data_send_name = "OnChooseGate_bw";
 
            return serverInfo;
        }
        return null;
    }

    void OnChooseGate_bw(StructGateInfo data)
    {
        string childIp=string.Empty;
        // Defaults to 0 when nothing was saved; the loop looks for the saved server's address
        // inside this gate.
        int childId=PlayerPrefs.GetInt("ChildServerId", 0);

        for (int i = 0; i < data.servers.Count; i++)
        {
            if (data.servers[i]!=null&&data.servers[i].server_id==childId)
            {
                childIp = data.servers[i].server_ip;
                break;
            }
        }

        NGUITools.RemoveChildImmediate(_GateInfoList);     
        for (int i = 0; i < data.servers.Count; i++)
        {
            StructServerInfo server = data.servers[i];
            if (server == null)
                continue;
            GameObject serverInfo = NGUITools.AddChild(_GateInfoList.gameObject, _ServerInfoPrefab);
            PaiXuList(serverInfo, i);
            UIDragObject drag = serverInfo.GetComponent<UIDragObject>();
            drag.target = _GateInfoList;
            serverInfo.GetComponent<NewsItemUI_bw>().InitData_bw(server.server_name,server.roles,server.desc,server.state,server.recommend,i,server.server_id ,server.server_ip, gameObject);
            UIRadioButton radio = serverInfo.GetComponent<UIRadioButton>();
            radio.user_data = server;
            radio.user_data_recvs = new GameObject[1];
            radio.user_data_recvs[0] = gameObject;
            radio.user_data_send_name = "OnChooseServer_bw";
            // The saved server is preselected. If it is not in this gate, childIp is still empty
            // at the first non-null server, which is preselected and adopted; for example, saved
            // ID 7 in a gate holding 3 and 4 selects 3.
            if (childIp == server.server_ip && childId == server.server_id)
            {
                radio = serverInfo.GetComponent<UIRadioButton>();
                radio.Startstate = true;
            }
            else if (childIp == string.Empty)
            {
               radio = serverInfo.GetComponent<UIRadioButton>();
               radio.Startstate = true;
               childIp = server.server_ip;
               childId = server.server_id;
            }
        }


        // Only an address with exactly two non-empty parts is applied. Otherwise the previous
        // logic server address and _ServerID stay, but the IDs below are still saved.
        string[] tempArray = childIp.Split(new char[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries);
        if (tempArray != null && tempArray.Length == 2)
        {
            GameIpConfig_bw.LogicServerIP = tempArray[0];
            GameIpConfig_bw.LogicServerPort = ushort.Parse(tempArray[1]);
            Singleton<Game>.Instance._ServerID = childId;
        }
        PlayerPrefs.SetInt("CurrServerId", data.gate_id);
        PlayerPrefs.SetInt("ChildServerId", childId);
        PlayerPrefs.Save();

     
    }
    /// <summary>
    /// Reselects the gate saved under "CurrServerId" by sending OnChooseButton to its button, then
    /// returns. Otherwise it selects the first gate and builds that gate's server list here,
    /// preselecting its first non-null server. It needs at least one gate, which OnGetServerList_bw
    /// checks.
    /// </summary>
    public void SelectGate_bw()
    {
        string IpString = string.Empty;
        int tempId = 0;
        char[] split={':'};

       int tmpId= PlayerPrefs.GetInt("CurrServerId");
       for (int i = 0; i < Singleton<Game>.Instance._GateInfoList.Count; i++)
       {

           if (Singleton<Game>.Instance._GateInfoList[i].gate_id == tmpId)
           {
               
               // Sets user_data on the saved gate's button to the matching gate before sending the
               // message.
               UIRadioButton radio=_ServerGateList[i].GetComponent<UIRadioButton>();
               radio.user_data = Singleton<Game>.Instance._GateInfoList[i];
               _ServerGateList[i].SendMessage("OnChooseButton", SendMessageOptions.DontRequireReceiver);            
            
               return;
           }
           
           
       }

       _ServerGateList[0].SendMessage("OnChooseButton", SendMessageOptions.DontRequireReceiver);
       NGUITools.RemoveChildImmediate(_GateInfoList);     
       for (int i = 0; i < Singleton<Game>.Instance._GateInfoList[0].servers.Count; i++)
       {
           StructServerInfo server = Singleton<Game>.Instance._GateInfoList[0].servers[i];
           if (server == null)
               continue;
           GameObject serverInfo = NGUITools.AddChild(_GateInfoList.gameObject, _ServerInfoPrefab);
           PaiXuList(serverInfo, i);
           UIDragObject drag = serverInfo.GetComponent<UIDragObject>();
           drag.target = _GateInfoList;
           serverInfo.GetComponent<NewsItemUI_bw>().InitData_bw(server.server_name,server.roles,server.desc,server.state,server.recommend,i,server.server_id ,server.server_ip , gameObject);
           UIRadioButton radio = serverInfo.GetComponent<UIRadioButton>();
           radio.user_data = server;
           radio.user_data_recvs = new GameObject[1];
           radio.user_data_recvs[0] = gameObject;
           radio.user_data_send_name = "OnChooseServer_bw";
           // IpString only marks that a server has been preselected; this branch neither applies
           // an address nor writes PlayerPrefs.
           if (IpString == string.Empty)
           {
               radio.Startstate = true;
               IpString = server.server_ip;
               tempId = server.server_id;
           }
       }
    }

    void OnChooseServer_bw(object data)
    {
        StructServerInfo server = (StructServerInfo)data;


        // Null data is ignored.
        if (server == null)
        {

            return;
        }
        string[] tempArray = server.server_ip.Split(new char[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries);
        if (tempArray != null && tempArray.Length == 2)
        {
            GameIpConfig_bw.LogicServerIP = tempArray[0];
            GameIpConfig_bw.LogicServerPort = ushort.Parse(tempArray[1]);
            Singleton<Game>.Instance._ServerID = server.server_id;
        }  
        PlayerPrefs.SetInt("ChildServerId", server.server_id);
        PlayerPrefs.Save();
        // With OpenAutoLogin above 0, picking a server enters at once through the parent panel.
        if (GamePlayerConfig_bw.OpenAutoLogin>0)
        {
            _ParentPanel.OnClickEnter_bw();
        }
        


    }

    /// <summary>
    /// Handles the address the same way as OnChooseServer_bw, but always enters afterwards.
    /// </summary>
    public void OnClickServer(int serverId, string serverIp)
    {
        string[] tempArray = serverIp.Split(new char[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries);
        if (tempArray != null && tempArray.Length == 2)
        {
            GameIpConfig_bw.LogicServerIP = tempArray[0];
            GameIpConfig_bw.LogicServerPort = ushort.Parse(tempArray[1]);
            Singleton<Game>.Instance._ServerID = serverId;
        }
        PlayerPrefs.SetInt("ChildServerId", serverId);
        PlayerPrefs.Save();

        _ParentPanel.OnClickEnter_bw();
    }

    /// <summary>
    /// Hides the base property, so this setter skips the base setter's marker refresh.
    /// </summary>
    public bool Visible
    {
        get { return gameObject.active; }
        set { gameObject.SetActiveRecursively(value); }
    }
    
    /// <summary>
    /// Lays servers out in two columns 430 apart, with rows 110 apart: index 0 at (0, 0), 1 at
    /// (430, 0), 2 at (0, -110), 3 at (430, -110).
    /// </summary>
    void PaiXuList(GameObject obj,int i)
    {
        if ((i + 1) % 2 == 0)
        {
            obj.transform.localPosition = new Vector3(430, -110 * ((i + 1) / 2 - 1), 0);
        }
        else
        {
            obj.transform.localPosition = new Vector3(0f, -110 * ((i + 1) / 2), 0f);
        }
    }
}
