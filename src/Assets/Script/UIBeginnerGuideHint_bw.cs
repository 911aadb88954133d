/*
 * Shows a guide hint with an item or sprite icon, a title and reward text, then flies it to a
 * target object and replays button clicks. PushInfoData_bw fills the UI, queues link names and
 * finds the fly target. Update waits 0.3 s to show the glow, then 3.5 s (unless ClickButton
 * already started a flight) before tweening to the target. OnMoveFinish_bw clears FlyGO. After
 * that, every 15th frame Update either destroys the hint, loads a scene or sends OnClick to the
 * next queued button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIBeginnerGuideHint_bw : MonoBehaviour
{
	/// <summary>
	/// Units per second; the tween duration is distance / _Speed, e.g. 500 units at 250 takes 2 s.
	/// PushInfoData_bw lowers it to 250 for any target other than CrossBtn.
	/// </summary>
	private int _Speed = 450;				// 飞行速度
	/// <summary>
	/// Starts true so that, with no fly target, Update goes straight to the queue stage.
	/// </summary>
	private bool _FlyFinished = true;			// 已飞行结束
	private GameObject FlyGO;			// 飞行的终点
	private bool _OpenScene = false;		// 是否打开场景
	private bool _ClickBtn = false;			// 是否点击按钮			

	/// <summary>
	/// Object names to click, in order. With _OpenScene it holds one scene name that is peeked and
	/// never dequeued.
	/// </summary>
	private Queue<string> _LinkBtnList = new Queue<string>();
	
	private int _Content;		// 道具id
	private float _WaitTimeToShowEffect = 0.0f;
	/// <summary>
	/// Counts down only after _WaitTimeToShowEffect has reached 0, because the fly branch is an
	/// else-if.
	/// </summary>
	private float _WaitTimeToFly = 3.5f;
	
	// 等待15帧再发送消息
	private static readonly int _WaitTimeToSendClickMsg = 15;
	
	// 道具信息
	public ItemPlus_bw _ItemInfo;
	
	// 背景图标
	public UISprite _BGSprite;
	
	// 出现的光效
	public GameObject _DisplayEffect;
	
	// 飞行的光效
	public GameObject _FlyEffect; 

	// UI面板
	public GameObject _UIPanel;
	
	// 标题
	public UILabel _TitleLbl;
	
	// 奖励文本
	public UILabel _RewardTxt;

	private void TweenColorEnd()
	{
	}

	// 让面板隐藏
	void PanelHideSelf_bw()
	{
		// 关闭发光效果
		_DisplayEffect.SetActiveRecursively(false);

		UIWidget[] listWidget = gameObject.GetComponentsInChildren<UIWidget>();
		foreach (UIWidget widget in listWidget)
		{
			// 必须先赋值才能设置颜色
			Color c = widget.color;
			c.a = 0.0f;
			widget.color = c;

			Color color = widget.color;
			color.a = 0.0f;
			
			// The callback and receiver are cleared so this near-instant tween sends no finish
			// message.
			TweenColor tc = TweenColor.Begin(widget.gameObject, 0.01f, color);
			tc.callWhenFinished = "";
			tc.eventReceiver = null;
		}
	}
	
	// 帧刷新
	void Update () 
	{
		// 显示
		if (_WaitTimeToShowEffect > 0.0f)
		{
			_WaitTimeToShowEffect -= Time.deltaTime;
			
			// 显示effect
			if(_WaitTimeToShowEffect <= 0.0f)
			{
				// 打开发光效果
				_DisplayEffect.SetActiveRecursively(true);
			}
		}	
		//  飞行
		else if (_WaitTimeToFly > 0.0f && FlyGO != null && !_ClickBtn)
		{
			_WaitTimeToFly -= Time.deltaTime;
			
			// 开始飞行
			if (_WaitTimeToFly <= 0.0f)
			{
				// 隐藏UI
				_UIPanel.SetActiveRecursively(false);
				// 打开飞行的光效
				_FlyEffect.SetActiveRecursively(true);
				
				// 获取飞行的位置
				Vector3 pos = new Vector3(0, 0, 0);
				// Adds each ancestor's localPosition up to the root. FlyGO is left pointing at the
				// root object, which stays non-null until OnMoveFinish_bw.
				pos = FlyGO.transform.localPosition;

                while (FlyGO.transform.parent != null)
				{
					pos += FlyGO.transform.parent.localPosition; 
					FlyGO = FlyGO.transform.parent.gameObject;
				}
				// 飞行距离
                float lDis = Vector3.Distance(gameObject.transform.localPosition, pos); 
				_FlyFinished = false;
				
				TweenPosition tep = TweenPosition.Begin(gameObject, lDis / (float)_Speed, pos);
				tep.eventReceiver = this.gameObject;
				tep.callWhenFinished = "OnMoveFinish_bw";
			}
		}
		
		// 每_WaitTimeToSendClickMsg帧检测一次
		if (Time.frameCount % _WaitTimeToSendClickMsg != 0)
		{
			return;
		}
		
		// This stage is reached only when no flight is pending: either no target was found, or
		// OnMoveFinish_bw cleared FlyGO.
		if (_FlyFinished && FlyGO == null)
		{
			// 不点击按钮
			if (!_ClickBtn)
			{
				GameObject.Destroy(gameObject);
			}
			// 点击按钮
			else
			{
				string btnName;
				
				// 打开场景
				if (_OpenScene)
				{
					btnName = _LinkBtnList.Peek();
					
					// 打开场景界面
					Singleton<Game>.Instance.LoadSceneLevelAsync_bw(btnName, GameClientStatus_bw.E_CS_FeatureSystem);
					// 直接隐藏，不销毁
					gameObject.SetActiveRecursively(false);
				}
				else
				{
					if (_LinkBtnList.Count == 0)
					{
						// 发送消息表示结束
						GameObject.Destroy(gameObject);
					}
					else
					{
						btnName = _LinkBtnList.Peek();

						// EquipCraft is handled by GuideMgr with the stored item id instead of a
						// click, then dequeued.
						if (btnName == "EquipCraft")
						{
							// 装备打造特殊处理
							Game.GuideMgr.OpenEquipDrawing_bw(_Content);
							_LinkBtnList.Dequeue();
							return;
						}

						GameObject obj = GameObject.Find(btnName);
						// A name that is not found stays at the head of the queue and is retried
						// on the next 15th frame.
						if (obj != null)
						{
							if(btnName == "CrossBtn")
							{
								CrossButtonMove_bw cf = obj.GetComponent<CrossButtonMove_bw>();
								// A CrossBtn whose Inside is false is dequeued without a click.
								if(cf.Inside == false)
								{
									_LinkBtnList.Dequeue();
									return;
								}
							}
							obj.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
							
							_LinkBtnList.Dequeue();
						}
					}
				}
			}
		}
	}
	
	// 点击按钮
	private void ClickButton()
	{
		// Starts the flight at once, whatever the timer shows. Setting _ClickBtn also stops
		// Update's timer branch. Requires FlyGO to have been found by PushInfoData_bw.
		_ClickBtn = true;
		// 隐藏UI
		_UIPanel.SetActiveRecursively(false);
		// 打开飞行的光效
		_FlyEffect.SetActiveRecursively(true);
		
		// 获取飞行的位置
		Vector3 pos = new Vector3(0, 0, 0);
		pos = FlyGO.transform.localPosition;

        while (FlyGO.transform.parent != null)
		{
			pos += FlyGO.transform.parent.localPosition; 
			FlyGO = FlyGO.transform.parent.gameObject;
		}
		
		// 飞行距离
        float lDis = Vector3.Distance(gameObject.transform.localPosition, pos); 
		
		_FlyFinished = false;
		
		// 开始飞行
		TweenPosition tep = TweenPosition.Begin(gameObject, lDis / (float)_Speed, pos);
		tep.eventReceiver = this.gameObject;
		tep.callWhenFinished = "OnMoveFinish_bw";
	}
	
	// 设置信息
	// title :标题
	// targetName:打开按钮的名字
	// data: 参数
	public void PushInfoData_bw(string title, string txt, string iconname, string linkbtn, int data, string targetName)
	{
		// 标题赋值
		_TitleLbl.text = title;
		// 奖励文本
		_RewardTxt.text = txt;
		// 道具id
		_Content = data;

		// A positive id shows the item widget. Otherwise iconname is shown on the background
		// sprite at its pixel size.
		if(data > 0)
        {
			_BGSprite.gameObject.SetActive(false);
			_ItemInfo.gameObject.SetActive(true);
			// 道具赋值
            ClientItem item = new ClientItem();
            item.InitData_bw(data);
            _ItemInfo.SetItem_bw(item);
		}
		else
        {
			_BGSprite.gameObject.SetActive(true);
			_BGSprite.spriteName = iconname;
			_BGSprite.MakePixelPerfect();
			_ItemInfo.gameObject.SetActive(false);
		}
        _WaitTimeToShowEffect = 0.30f;
		
		// 跳转按钮
		if (linkbtn.Contains("Scene:"))
		{
			// Drops the first six characters, e.g. "Scene:Arena" becomes "Arena", which is then
			// loaded as a scene in Update.
			linkbtn = linkbtn.Substring(6);
			_LinkBtnList.Enqueue(linkbtn);
			_OpenScene = true;
		}
		// 动态获取按钮名称
		else
		{
			char[] splitChat = {','};	// 分割字符串
			// Empty entries are removed, so "BtnA,,BtnB" queues only BtnA and BtnB.
			string[] linkDest = linkbtn.Split(splitChat, StringSplitOptions.RemoveEmptyEntries);
			
			// 加入跳转队列
			foreach (string s in linkDest)
			{
				_LinkBtnList.Enqueue(s);
			}
		}
		
		// 跳转面板
		if (targetName == "0")
		{
			return;
		}

		// 跳转按钮
		if (targetName != "CrossBtn")
		{
			_Speed = 250;
		}
		
		// If no object has this name, FlyGO is null and the hint behaves as for "0".
		FlyGO = GameObject.Find(targetName);
	}

	void OnMoveFinish_bw()
	{
		_FlyFinished = true;			// 飞行结束
		
		_FlyEffect.SetActiveRecursively(false);
		
		// Clearing FlyGO is what lets Update reach the queue stage.
		FlyGO = null;
	}
	
	// 自动关闭界面
	private void OnDisable()
	{
		GameObject.Destroy(gameObject);
	}
	// 自动打开的时候禁用feature
	private void OnEnable()
	{

		// Each enable clears m_IsPlayEndDestory on the display animation and hides both effects.
		// Update later shows the display effect again after its delay.
		UISpriteAnimation anime = _DisplayEffect.GetComponentInChildren<UISpriteAnimation>();
		anime.m_IsPlayEndDestory = false;
		_DisplayEffect.SetActiveRecursively(false);
		_FlyEffect.SetActiveRecursively(false);
	}
	
}
