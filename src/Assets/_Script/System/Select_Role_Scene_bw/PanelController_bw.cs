/*
 * Drives one panel in a chain of login, server-select and role-select panels. Button handlers
 * slide or fade this panel out, deactivate the objects in _NextGObjNoVisList, and show
 * _ReturnPanel or _NextPanel. Each Visible assignment restarts a timer, and Update plays the enter
 * animation once _WaitTime has passed. OnClickEnter_bw reconnects to the logic server and starts a
 * five-second timeout. The Game role-list event, subscribed in OnEnable, clears that timeout and
 * can switch the next panel to _ExtendPanel. Several handlers then call Skip_bw again on every
 * server item of the SelectServerUI_bw found on the position tween's object.
 */
using UnityEngine;

public class PanelController_bw : MonoBehaviour
{
    /// <summary>
    /// Takes the place of _NextPanel in ConnectServerHandler_bw when the SelectServer panel finds
    /// no non-null role.
    /// </summary>
    public PanelController_bw _ExtendPanel;
    public PanelController_bw _ReturnPanel;
    public PanelController_bw _NextPanel;
    /// <summary>
    /// Keeps the _NextPanel that _ExtendPanel displaced the first time, so that it can be restored
    /// once roles exist.
    /// </summary>
    private PanelController_bw _OrginPanel;
    /// <summary>
    /// Seconds Update waits after each Visible assignment before it plays the enter animation.
    /// </summary>
    public float _WaitTime;
    public UITweenPosition _UITweenPosition;
    /// <summary>
    /// OutScene_bw deactivates these objects without skipping nulls, so every entry must be
    /// assigned.
    /// </summary>
    public GameObject[] _NextGObjNoVisList;
    public GameObject[] _VisibleList;
    /// <summary>
    /// Fade played when leaving this panel; its end callback shows the next or return panel only
    /// when it reports a count of 1.
    /// </summary>
    public UITweenColor _Stage;
    public UITweenColor[] _TweenColor;
    /// <summary>
    /// EMove plays the position tween's EnterScene and EColor plays every _TweenColor; any other
    /// value plays nothing.
    /// </summary>
    public EEnterScene _EnterScene;

    //用于强制跳转到EComState.Login界面
    public  bool _OutSceneClear = true;

    private float _BeginTime;

    private bool _Begined;

    /// <summary>
    /// True while a connection started by OnClickEnter_bw waits for the role list; Update counts
    /// _MaxTryTime down to a timeout.
    /// </summary>
    private bool _TryConnectServer;

    /// <summary>
    /// OnClickNextTweenColor_bw refuses to advance while this is false; it is set by
    /// OnClickEnter_bw and cleared on timeout.
    /// </summary>
    private bool _ChooseServer;

    private float _MaxTryTime = 5f;

    public bool _FirstLogin = true;


    #region 选择服务器界面回退按钮事件处理
    /// <summary>
    /// Logs out first, then slides right; with _Stage, the fade's end handler hides this panel,
    /// otherwise _ReturnPanel is shown at once.
    /// </summary>
    public void OnClickReturnTweenColor_bw()
    {
        GameSendMsg.TransmitLogout_bw();
       

        OutSceneRight_bw();
        
         if (_Stage!= null)
        {
            _Stage.StartPaintColor_bw( OnClickReturnEndHandler_bw);
        } 
        else 
        {
            if (_ReturnPanel)
            {
                _ReturnPanel.Visible = true;
            }
        }
    }


    //选择服务器界面返回按钮事件绑定 但网络连接就会断开

    public void OnClickReturnTweenColorNoLogOut_bw()
    {
		// Marking a role change stops ConnectServerHandler_bw from advancing out of SelectServer
		// on its own when the role list next arrives.
		Game.Instance._IsChangeRole = true;
        OutSceneRight_bw();

        if (_Stage != null)
        {
            _Stage.StartPaintColor_bw(OnClickReturnEndHandler_bw);
        }
        else
        {
            if (_ReturnPanel)
            {
                _ReturnPanel.Visible = true;
            }
        }
    }



	
	/// <summary>
	/// Fade callback: hides this panel, shows _ReturnPanel only for a count of 1, then calls
	/// Skip_bw on each server item with its own QufuId.
	/// </summary>
	private void OnClickReturnEndHandler_bw(int count)
    {
        Visible = false;
		
        if (count == 1 && _ReturnPanel)
        {
			Debug.Log(count);
            _ReturnPanel.Visible = true;
        }
		
		

		if (_UITweenPosition != null)
		{
			SelectServerUI_bw tempUI = _UITweenPosition.GetComponent<SelectServerUI_bw>();
			if(tempUI == null)
			{
				return;
			}
			if(tempUI._SeList == null)
			{
				return;
			}
			for(int i = 0;i<tempUI._SeList.Length;i++)
			{
				// Every _SeList entry must carry a ServerItemUI_bw.
				int index = tempUI._SeList[i].GetComponent<ServerItemUI_bw>().QufuId;
				tempUI._SeList[i].GetComponent<ServerItemUI_bw>().Skip_bw(index);
			}
		}
    }

    /*选择服务器界面回退按钮事件处理*/
    #endregion
    public void OnClickNext_bw()
    {
        // Unlike the TweenColor variant, this has no guard and no fade, so _NextPanel is shown
        // immediately.
        OutSceneLeft_bw();

        if (_NextPanel)
        {
            _NextPanel.Visible = true;
        }
		
		if(_UITweenPosition != null)
		{
			SelectServerUI_bw tempScript = _UITweenPosition.GetComponent<SelectServerUI_bw>();
			if(tempScript != null && tempScript._SeList != null)
			for(int i =0;i<tempScript._SeList.Length;i++)
			{
				int index = tempScript._SeList[i].GetComponent<ServerItemUI_bw>().QufuId;
				tempScript._SeList[i].GetComponent<ServerItemUI_bw>().Skip_bw(index);
			}
		}
    }

    public void OnClickNextTweenColor_bw()
    {
		// Blocks while a connection is pending or no server has been chosen; the message box
		// appears only if a "Main" object exists, but the method returns either way.
		if(_TryConnectServer || !_ChooseServer)
		{
			MessageBox msgBox = new MessageBox();
			 GameObject parent = null;
			if(GameObject.Find("Main")!=null)
			{
			     parent = GameObject.Find("Main");
				msgBox.ShowSingleBtn(ExlDataMgr.GetText(GCGameText_bw.GC_Text_1),parent);
			}
			return;
		}
        OutSceneLeft_bw();

        if (_Stage != null)
        {
            // Returning here leaves the Skip_bw pass to OnClickNextEndHandler_bw once the fade
            // ends.
            _Stage.StartPaintColor_bw(OnClickNextEndHandler_bw);
            return;
        }
        else
        {
            if (_NextPanel)
            {
                _NextPanel.Visible = true;
            }
        }
		
		if(_UITweenPosition != null)
		{
			SelectServerUI_bw tempScript = _UITweenPosition.GetComponent<SelectServerUI_bw>();
			if(tempScript != null && tempScript._SeList != null)
			for(int i =0;i<tempScript._SeList.Length;i++)
			{
				int index = tempScript._SeList[i].GetComponent<ServerItemUI_bw>().QufuId;
				tempScript._SeList[i].GetComponent<ServerItemUI_bw>().Skip_bw(index);
			}
		}
    }

    /// <summary>
    /// Mirrors OnClickReturnEndHandler_bw for _NextPanel, skipping the item pass instead of
    /// returning when no list is found.
    /// </summary>
    private void OnClickNextEndHandler_bw(int count)
    {
        Visible = false;

        if (count == 1 && _NextPanel)
        {
            _NextPanel.Visible = true;
        }
		
		if(_UITweenPosition != null)
		{
			SelectServerUI_bw tempScript = _UITweenPosition.GetComponent<SelectServerUI_bw>();
			if(tempScript != null && tempScript._SeList != null)
			for(int i =0;i<tempScript._SeList.Length;i++)
			{
				int index = tempScript._SeList[i].GetComponent<ServerItemUI_bw>().QufuId;
				tempScript._SeList[i].GetComponent<ServerItemUI_bw>().Skip_bw(index);
			}
		}
    }

    #region 登录界面按钮时间处理
    public void OnClickBeginGame_bw()
    {
        // Deactivates the listed objects before the "LoginUI" scene replaces the current one.
        OutScene_bw();
        Application.LoadLevel("LoginUI");
    }

    #endregion

    public void OnClickLand_bw()
    {
        GameSendMsg.TransmitAuth_bw();
    }

    /// <summary>
    /// Changes only objects whose active state differs from visible; a null array or null entries
    /// are skipped.
    /// </summary>
    public  void VisibleList(bool visible)
    {
        if (_VisibleList != null)
        {
            foreach (GameObject _obj in _VisibleList)
            {
                if (_obj != null)
                {
                    if(_obj.active != visible)
					{
						_obj.SetActiveRecursively(visible);
					}
                }
            }
        }
    }

    /// <summary>
    ///在退出场景之后 隐藏当前界面 在退出场景之后显示当前界面
    /// </summary>
    public void OutSceneHandler()
    {
        // With _OutSceneClear true (the default) the panel hides after sliding out; otherwise it
        // stays shown.
        if (_OutSceneClear)
        {
            //当角色登录时会清除界面 按钮切换时不会清除界面
            Visible = false;
        }
        else
        {
            if (!Visible)
            {
                // Setting Visible also restarts the enter timer, so the enter animation plays
                // again after _WaitTime.
                Visible = true;
            }
        }
		
		if (_UITweenPosition != null)
		{
			SelectServerUI_bw tempUI = _UITweenPosition.GetComponent<SelectServerUI_bw>();
			if(tempUI == null)
			{
				return;
			}
			if(tempUI._SeList == null)
			{
				return;
			}
			for(int i = 0;i<tempUI._SeList.Length;i++)
			{
				int index = tempUI._SeList[i].GetComponent<ServerItemUI_bw>().QufuId;
				tempUI._SeList[i].GetComponent<ServerItemUI_bw>().Skip_bw(index);
			}
		}
        
    }

    public void OutSceneLeft_bw()
    {
        if (_UITweenPosition != null)
        {
            // The callback is assigned before the slide starts so that the tween has it in place
            // when the slide ends.
            _UITweenPosition._OutSceneHandler = OutSceneHandler;

            _UITweenPosition.OutSceneLeft();
        }


        // After moving left, ConnectServerHandler_bw no longer runs for this panel until OnEnable
        // subscribes it again; OutSceneRight_bw keeps the subscription.
        Game.Instance.UpdateRoleListEvt -= ConnectServerHandler_bw;
        this.OutScene_bw();
    }

    public void OutSceneRight_bw()
    {
        if (_UITweenPosition != null)
        {
            _UITweenPosition._OutSceneHandler = OutSceneHandler;

            _UITweenPosition.OutSceneRight();
        }

        this.OutScene_bw();
    }

    public void OutScene_bw()
    {
        if (_NextGObjNoVisList != null)
        {
            foreach (GameObject _obj in _NextGObjNoVisList)
            {
                _obj.SetActiveRecursively(false);
            }
        }
    }

    /// <summary>
    /// A null callback means nothing runs when each colour tween finishes.
    /// </summary>
    public void EnterTweenColor_bw()
    {
        if (_TweenColor != null)
        {
            foreach (UITweenColor _UITweenColor in _TweenColor)
            {
                if (_UITweenColor != null)
                {
                    _UITweenColor.StartPaintColor_bw(null);
                }
            }
        }
    }

    public void OnClickEnter_bw()
    {
        // Opens a 30-second loading overlay while the logic-server socket is closed and reopened.
        LittleLoading.Open(30f, false);

        GameObject obj = GameObject.Find("RoleList");
        if (null != obj)
        {
            NewRoleInfoList infoList = obj.GetComponent<NewRoleInfoList>();
            // Makes the RoleList object rebuild its list, if that object exists.
            infoList._beInit = false;
        }

        Game.ClientNetWork.SocketClose();
        Game.ClientNetWork.SocketConnect(GameIpConfig_bw.LogicServerIP, GameIpConfig_bw.LogicServerPort, null);

        if (!_ChooseServer)
        {
            _ChooseServer = true;
        }

        // The timeout is reset only when no attempt is pending, so repeated clicks do not extend a
        // running five seconds.
        if (!_TryConnectServer)
        {
            _TryConnectServer = true;
            _MaxTryTime = 5f;
        }
    }


    #region MonoBehaviour

    void Update()
    {
        if (!_Begined)
        {
            _BeginTime += Time.deltaTime;

            // With _WaitTime 0.5, the first frame at which the summed deltaTime exceeds 0.5 plays
            // the animation; _Begined then stops it from playing again.
            if (_BeginTime > _WaitTime)
            {
                if (_EnterScene == EEnterScene.EMove)
                {
                    if (_UITweenPosition != null)
                    {
                        _UITweenPosition.EnterScene();
                    }
                }
                else if (_EnterScene == EEnterScene.EColor)
                {
                    EnterTweenColor_bw();
                }

                _Begined = true;
            }
        }

        if (_TryConnectServer)
        {
            _MaxTryTime -= Time.deltaTime;

            // On timeout both flags are cleared, so the player must choose a server again before
            // OnClickNextTweenColor_bw will advance.
            if (_MaxTryTime <= 0)
            {
                _TryConnectServer = false;

                _ChooseServer = false;

                MessageBox msgBox = new MessageBox();
                GameObject parent = null;
                if (GameObject.Find("Main") != null)
                {
                    parent = GameObject.Find("Main");

                    msgBox.ShowSingleBtn(ExlDataMgr.GetText(GCGameText_bw.GC_Text_36), parent);
                    
                    // This named sprite is hidden only when "Main" was found.
                    GameObject blackStageStart = GameObject.Find("FilledSprite 11(blackStageStart)");
                    if (blackStageStart != null)
                    {
                        blackStageStart.SetActive(false);
                    }
                }
            }
        }
    }

    private void ConnectServerHandler_bw(bool init)
    {
        // 说明连上了
        if (_TryConnectServer)
        {
            // The arrival of the role list counts as a successful connection and stops the Update
            // timeout.
            _TryConnectServer = false;
        }

		Game.LoginGameStatus = 3;

        if (_FirstLogin)
        {
            _FirstLogin = false;
        }

        bool isExtend = true;
        if (gameObject.name == "SelectServer")
        {
            // isExtend stays true when the list is empty or holds only nulls; for [null, role] it
            // becomes false at the second entry.
            foreach (socket_struct.StructRoleSchema roleSchema in Game.RoleDataList)
            {
                if (roleSchema != null)
                {
                    isExtend = false;
                    break;
                }
            }

            if (isExtend)
            {
                // Only the first swap records the original next panel, so a later one cannot
                // overwrite it with _ExtendPanel.
                if (_OrginPanel == null)
                    _OrginPanel = _NextPanel;
                _NextPanel = _ExtendPanel;
            }
            else if (_OrginPanel != null)
            {
                _NextPanel = _OrginPanel;
            }
        }


        //如果是从选择服务器界面到选择角色  并且还没有创建角色 那么直接进入角色选择界面 如果已经创建有角色则进入选择角色界面
        //否则创建角色界面
        if (gameObject.name == "SelectServer" && isExtend && !Game.Instance._IsChangeRole)
        {
            // Passes that method's guard only if OnClickEnter_bw set _ChooseServer, since
            // _TryConnectServer was cleared above.
            OnClickNextTweenColor_bw();
        }
    }

    void OnEnable()
    {
        Game.Instance.UpdateRoleListEvt += ConnectServerHandler_bw;
    }

    void OnDisable()
    {
        // Disabling cancels a pending timeout along with the subscription.
        _TryConnectServer = false;

        Game.Instance.UpdateRoleListEvt -= ConnectServerHandler_bw;
    }

    public void OnClickExit_bw()
    {
        Application.Quit();
    }

    /// <summary>
    /// The getter reads gameObject.active; the setter resets the enter timer, switches the whole
    /// hierarchy, and then syncs _VisibleList.
    /// </summary>
    public bool Visible
    {
        get
        {
            return gameObject.active;
        }

        set
        {
            
            _BeginTime = 0f;
            _Begined = false;

            gameObject.SetActiveRecursively(value);

            if (_UITweenPosition != null)
            {
                // The position tween's object is hidden whether value is true or false.
                _UITweenPosition.Visible = false;

                _UITweenPosition.gameObject.SetActive(false);
            }

            VisibleList(value);
        }
    }

    //创建角色成功以后要自动连接服务器，在回退到选择角色的时侯也要自动连接服务器，
    //不能在点击事件中直接调用，因为频繁点击回退和选择角色按钮的话，会因连接
    //频繁而导致socket出错溢出的异常。
    private void DoAutoConnect_bw()
    {
        // Empties and then drops the role list, closes the socket, and clears local data before
        // reconnecting, so no stale roles survive into the new session.
        if (Game.RoleDataList != null)
        {
            Game.RoleDataList.Clear();
        }
        Game.RoleDataList = null;

        Game.ClientNetWork.SocketClose();
        Game.Instance.ClearLocalData_bw();
        Game.ClientNetWork.SocketConnect(GameIpConfig_bw.LogicServerIP, GameIpConfig_bw.LogicServerPort, null);
    }

    public void OnClickReturn_bw()
    {
		
		
        // Neither logs out nor fades; _ReturnPanel is shown at once while the slide is still
        // running.
        OutSceneRight_bw();
       
        if(_ReturnPanel)
        {
            _ReturnPanel.Visible = true;
        }
		if(_UITweenPosition != null)
		{
			SelectServerUI_bw tempScript = _UITweenPosition.GetComponent<SelectServerUI_bw>();
			if(tempScript != null && tempScript._SeList != null)
			for(int i =0;i<tempScript._SeList.Length;i++)
			{
				int index = tempScript._SeList[i].GetComponent<ServerItemUI_bw>().QufuId;
				tempScript._SeList[i].GetComponent<ServerItemUI_bw>().Skip_bw(index);
			}
		}
		
    }

    #endregion
}
