/*
 * Connects Game singleton events to the UI. Start subscribes the tip box, marquee, disconnect,
 * item and login-award tooltip, gold, version-check and message-box handlers, and fills in missing
 * camera and root references. OnDestroy removes the same handlers. Prompt prefabs are loaded from
 * bundles on first use, kept in fields and reused. The public methods open feature panels through
 * the UICommonCtrl under "UI Root (2D)", or load a scene.
 */
using System;

using UnityEngine;


public class UIMainMgr_bw : MonoBehaviour
{
	/// <summary>
	/// Bundle paths passed to LoadBundleResource when each prompt is first needed.
	/// </summary>
	public const string _StrTipBoxAffiche	= "PrefabN/UI/Tips/TipBoxAffiche";
	public const string _StrDisconnect		= "PrefabN/UI/Tips/OnDisconnectUI";
	public const string _StrToolTipsUI		= "PrefabN/UI/Tips/InfoTipsPanel_bw";	  
	public const string _StrTipBox			= "PrefabN/UI/Tips/TipBox";

	public GameObject _TipBoxAfficheParent;		// 跑马灯提示框的父节点

	public GameObject _DisconnectParent;		// 掉线提示框的父节点

	public GameObject _TipBoxParent;			// 提示框的父节点
	public Camera _MainCamera;		// 主摄像机
	public UICamera _UICamera;		// UI摄像机
	public GameObject _UIRoot;		// UI根目录
	
	private TipsMgr_bw _TipBox;		// 提示框
	private TipsMgr_bw _TipBoxAffiche;		// 跑马灯提示框
	private GameObject _Disconnect;		// 掉线提示框
	private UICommonCtrl _commCtrl;
	
	private GameObject _ToolTip;		// tip管理
	private static MessageBox.OnOK ih = null;  //## 临时支付防止网络福不定，导致服务器返回的结果包丢失

	private bool _CheckVer = true;
	
	/// <summary>
	/// Shows msg in a MessageBox under the object named MainUIPanel. Nothing is shown if that
	/// object is not found. The two handlers below do the same.
	/// </summary>
	void PaySuccessCallback(string msg)
    {
		MessageBox mb = new MessageBox();
		GameObject go = GameObject.Find("MainUIPanel");
		if (go != null)
        {
		  mb.Show(msg, go);
		}
	}

	void PayFailCallback(string msg)
    {

      MessageBox mb = new MessageBox();
      GameObject go = GameObject.Find("MainUIPanel");
      
      if (go != null)
      {
        mb.Show(msg, go);
      }
	}

	void QiHoo360PayFailCallback(string msg)
    {
		MessageBox mb = new MessageBox();
		GameObject go = GameObject.Find("MainUIPanel");
		if (go != null)
        {
		  mb.Show(msg, go);
		}
	}

	/// <summary>
	/// 检查版本更新的部分
	/// </summary>
	public void OnCheckVersion_bw()
	{

		// Requires an active object named "UI Root (2D)"; the found UICommonCtrl is cached in
		// _commCtrl.
		GameObject pGo = GameObject.Find("UI Root (2D)");
		_commCtrl = pGo.GetComponentInChildren<UICommonCtrl>();
    // The PlayerPrefs key includes the user ID, so each user on a device remembers the last
    // version seen separately.
    string prefabName = Singleton<Game>.Instance._UserID + "CheckVersion";
		
		// 是否有新版本
		if (Game.GbullMgr.CheckVersions.version != PlayerPrefs.GetInt(prefabName))
		{
			PlayerPrefs.SetInt(prefabName, Game.GbullMgr.CheckVersions.version);
			// 显示公告面板
			if (!(Game.GbullMgr.Version))
			{
				string pbprefab = @"PrefabN/UI/GameBulletin/GameBulletin";
			}
		}
		// 没有新版本则判断是否提示过公告
		else if(!(Game.GbullMgr.CkVersion))
		{
			string Bulletin = @"PrefabN/UI/GameBulletin/GameBulletin";
            
			GameObject GameBulletin_Obj = GameObject.Find("GameBulletin(Clone)");
			if(GameBulletin_Obj != null)
			{
				string strBtnGoActive = Config_bw.strBT_GBActivityBtn;
			}
			// Once CkVersion is set true, this branch does not run again while it stays true.
			Game.GbullMgr.CkVersion = true;
		}

    // Runs on every path through the version check.
    Game.NoBoardDisplay();
	}
    
    void cs(string str)
    {
        GameObject GameBulletin_Obj = GameObject.Find("GameBulletin(Clone)");
        if(GameBulletin_Obj != null)
        {
        }
    }
    
	// 打开促销物品列表界面
	public void OnShowPromotionItemList()
	{
		GameObject pGo = GameObject.Find("UI Root (2D)");
		_commCtrl = pGo.GetComponentInChildren<UICommonCtrl>();
		string prefeb = @"PrefabN/UI/Promotion/Promotion";
		_commCtrl.OpenNewPanelPrefab_bw(prefeb);
	}

	// 打开显示排行界面
	public void OnShowBillBoardUI()
	{
		GameObject pGo = GameObject.Find("UI Root (2D)");
		_commCtrl = pGo.GetComponentInChildren<UICommonCtrl>();
		string prefeb = @"PrefabN/UI/GameCity/Billboard";
		_commCtrl.OpenNewPanelPrefab_bw(prefeb);
	}

	// 打开镇妖楼(镇妖楼表每个管理器只读一次)
	public void OnShowTowerUI()
	{
		// The tower table is loaded only while m_TowerDict is null, so once per manager.
		if (Game.TowerMgr.m_TowerDict == null)
		{
			Game.TowerMgr.Init();
		}
		Game.TowerMgr.LoadTowerUI();
	}

	// 打开活动大厅
	public void OnShowActivitiesUI()
	{
		GameObject pGo = GameObject.Find("UI Root (2D)");
		_commCtrl = pGo.GetComponentInChildren<UICommonCtrl>();
		_commCtrl.OpenNewPanelPrefab_bw(@"PrefabN/UI/Activities/Activities_bw");
	}

	// 打开团战界面(公会战的领地)
	public void OpenTeamBattleUI()
	{
		Singleton<Game>.Instance.LoadSceneLevelAsync_bw("TeamBattleUI", GameClientStatus_bw.GC_TeamBattleUI);
	}

	// 显示tips
	private void LoginAwardTipsDelegate(GameObject parent, string content, Vector3 postion, float offset)
	{
		// UIInfoTipsMgr_bw预设只加载一次	
		if (_ToolTip == null)
		{
			// 加载预设
			UnityEngine.Object obj = Global.Instance.BundleManagerN.LoadBundleResource(_StrToolTipsUI);
			GameObject prefab = obj as GameObject;
			// 克隆一份
			_ToolTip = NGUITools.AddChild(parent, prefab);
		}
		
		if (_ToolTip != null)
		{
			// The template is active only around AddInstanceChild, so each clone is made from an
			// active object while the template stays hidden.
			_ToolTip.SetActiveRecursively(true);
			
			// 克隆实例
			GameObject tip = NGUITools.AddInstanceChild(parent, _ToolTip);
			_ToolTip.SetActiveRecursively(false);
			
			// 加载数据				
			ToolTipsMgr_bw toolMgr = tip.GetComponent<ToolTipsMgr_bw>();
			toolMgr.InitData_bw();
			toolMgr.OnInitLoginAwardTips_bw(content, postion, offset);

			// 添加脚本
			OnlyDestroyWhenTouchSelf_bw script = tip.GetComponent<OnlyDestroyWhenTouchSelf_bw>();
            // Each tip gets this transform through its OnlyDestroyWhenTouchSelf_bw component. Both
            // components must be on the prefab.
            script.InitData_bw(this.transform);
		}
	}

	// 显示掉线提示
	private void OnDisconnect_bw()
	{
		// 预设只加载一次
		if(_Disconnect == null)
		{
			// 加载预设
			UnityEngine.Object obj = Global.Instance.BundleManagerN.LoadBundleResource(_StrDisconnect);

			GameObject prefab = obj as GameObject;
			
			// 克隆一份
			if(_DisconnectParent != null)
			{
				// Without _DisconnectParent nothing is created, the status is left as it is, and
				// the load is retried on the next disconnect.
				_Disconnect = NGUITools.AddChild(_DisconnectParent, prefab);
			}
		}
		
		if(_Disconnect != null)
		{
			// The client status becomes GC_Reconecttion only when the prompt can actually be
			// shown.
			Singleton<Game>.Instance.CurStatus = GameClientStatus_bw.GC_Reconecttion;
            _Disconnect.SetActiveRecursively(true);
		}

		// Runs even when no disconnect prompt could be created.
		Singleton<Game>.Instance.SetEventProcessState(true);
	}
	
	// 显示跑马灯提示
	private void OnTipBoxAffiche_bw(int text_id, string text, int color)
	{
		// 预设只加载一次
		if(_TipBoxAffiche == null)
		{
			// 加载预设
			UnityEngine.Object obj = Global.Instance.BundleManagerN.LoadBundleResource(_StrTipBoxAffiche);

			GameObject prefab = obj as GameObject;
			
			// 克隆一份
			if (_TipBoxAfficheParent != null)
			{
				// As with the disconnect prompt, a missing parent leaves _TipBoxAffiche null, and
				// the next call loads the prefab again.
				GameObject newGo = NGUITools.AddChild(_TipBoxAfficheParent, prefab);
				_TipBoxAffiche = newGo.GetComponent<TipsMgr_bw>();
			}
		}
		
		if(_TipBoxAffiche != null)
		{
			// Reactivates the whole hierarchy before RollText if the box was hidden.
			if(!_TipBoxAffiche.gameObject.active)
			{
				_TipBoxAffiche.gameObject.SetActiveRecursively(true);	
			}
			
			_TipBoxAffiche.RollText(text_id, text, color,true);
		}
	}

		
	// tips提示
	private void ItemTipsDelegate(GameObject parent, ClientItemSeed item, Vector3 postion, float offset)
	{
		// UIInfoTipsMgr_bw预设只加载一次	
		if (_ToolTip == null)
		{
			// 加载预设
			UnityEngine.Object obj = Global.Instance.BundleManagerN.LoadBundleResource(_StrToolTipsUI);
			GameObject prefab = obj as GameObject;
			
			// 克隆一份
			_ToolTip = NGUITools.AddChild(parent, prefab);
		}
		
		if (_ToolTip != null)
		{
			_ToolTip.SetActiveRecursively(true);
			
			// 克隆实例
			GameObject tip = NGUITools.AddInstanceChild(parent, _ToolTip);
			_ToolTip.SetActiveRecursively(false);
			
			// 加载数据				
			ToolTipsMgr_bw toolMgr = tip.GetComponent<ToolTipsMgr_bw>();
			toolMgr.InitData_bw();
			toolMgr.OnInitItemToolTips_bw(item, postion, offset);

			// 添加脚本
			OnlyDestroyWhenTouchSelf_bw script = tip.GetComponent<OnlyDestroyWhenTouchSelf_bw>();
            script.InitData_bw(this.transform);
		}
	}

	// 显示中间提示框
	private void OnTipBox_bw(int text_id, string text, int color)
	{
		// 提示框预设只加载一次
		if(_TipBox == null)
		{
			// 加载预设
			UnityEngine.Object obj = Global.Instance.BundleManagerN.LoadBundleResource(_StrTipBox);
			GameObject prefab = obj as GameObject;
			
			// 克隆一份
			if (_TipBoxParent != null)
			{
				// The parent is activated only on the first load, before the box is added to it.
				_TipBoxParent.SetActive(true);
				GameObject newGo = NGUITools.AddChild(_TipBoxParent, prefab);
				_TipBox = newGo.GetComponent<TipsMgr_bw>();
			}
		}
		
		if(_TipBox != null)
		{
			if(!_TipBox.gameObject.active)
			{
				_TipBox.gameObject.SetActiveRecursively(true);	
			}
			
			_TipBox.SetText(text_id, text, color);
		}
	}

	// 点击宠物之窗
	public void PetBtnOnclick()
	{
		// Both pending values must be set. Index 1 of modifyList is used as the tab name when
		// there are at least two entries, and index 0 is not read here.
		if(Game.PetanimalMgr.PanelPrefabPath != null && Game.PetanimalMgr.modifyList != null)
		{
			GameObject go = GameObject.Find("UI Root (2D)");
			UICommonCtrl uicc = _UIRoot.GetComponentInChildren<UICommonCtrl>();
			uicc.OpenNewPanelPrefab_bw(Game.PetanimalMgr.PanelPrefabPath);
			if(Game.PetanimalMgr.modifyList.Length>1)
			{
				string tabBtnName = Game.PetanimalMgr.modifyList[1];
				// The tab is clicked on UICommonCtrl's next Update, after the new panel is in
				// place.
				uicc.SelectTabBtnInCurPanel(tabBtnName);
			}

			// 数据
			Game.PetanimalMgr.PanelPrefabPath = null;
			Game.PetanimalMgr.modifyList = null;
		}
	}

	private void GoldNot(int type,string name)
	{
		// type and name are ignored; the same fixed system text is always shown.
		Game.ShowSystemText(GCGameText_bw.GC_Text_1102);
	}

	void CreatMessBox_bw(int errCode)
	{
		if (_TipBoxParent != null)
		{
			MessageBox myMessBox = new MessageBox();
      // The single button calls BattleGameStart_bw. Without _TipBoxParent neither the box nor the
      // _IsLoginOtherPlace flag is set.
      myMessBox.ShowSingleBtn(ExlDataMgr.GetText(errCode), _TipBoxParent, () =>
			{
				Global.Instance.BattleGameStart_bw();
			});
			Game._IsLoginOtherPlace = true;
		}
	}

	void OnDestroy()
	{
		// Removes the same eight handlers Start added, so the Game singleton keeps no delegates to
		// this destroyed component.
		Singleton<Game>.Instance.GetErrorGoldNot -= GoldNot;
		Singleton<Game>.Instance.ItemTipsEvt -= ItemTipsDelegate;
		Singleton<Game>.Instance.LoginAwardTipsEvt -= LoginAwardTipsDelegate;
		
		// 显示tipbox
		Singleton<Game>.Instance.DisplayPromptCenterEvt -= OnTipBox_bw;

		// 跑马灯提示框
		Singleton<Game>.Instance.AfficheDisplayCenterEvt -= OnTipBoxAffiche_bw;
		// 掉线事件
		Singleton<Game>.Instance.NetDisconnectEvt -= OnDisconnect_bw;

		Singleton<Game>.Instance.CheckVer -= OnCheckVersion_bw;

		Singleton<Game>.Instance.CreatMessBox -= CreatMessBox_bw;
    }
	// Use this for initialization
	void Start()
	{
		Singleton<Game>.Instance.GetErrorGoldNot += GoldNot;
		Singleton<Game>.Instance.ItemTipsEvt += ItemTipsDelegate;
		Singleton<Game>.Instance.LoginAwardTipsEvt += LoginAwardTipsDelegate;
		
		// 显示tipbox
		Singleton<Game>.Instance.DisplayPromptCenterEvt += OnTipBox_bw;
		
		// 跑马灯提示框
		Singleton<Game>.Instance.AfficheDisplayCenterEvt += OnTipBoxAffiche_bw;

        // 重连
        Singleton<Game>.Instance.NetDisconnectEvt += OnDisconnect_bw;

		Singleton<Game>.Instance.CheckVer += OnCheckVersion_bw;

		Singleton<Game>.Instance.CreatMessBox += CreatMessBox_bw;
		
		if(_MainCamera == null)
		{
			// Both camera references come from the object named "Camera". This fails if no such
			// object exists when a reference is left unset.
			_MainCamera = GameObject.Find("Camera").GetComponent<Camera>();
		}
		if(_UIRoot == null)
		{
			_UIRoot = GameObject.Find("UI Root (2D)");
		}
		if(_UICamera == null)
		{
			_UICamera = GameObject.Find("Camera").GetComponent<UICamera>();
		}
	}
}
