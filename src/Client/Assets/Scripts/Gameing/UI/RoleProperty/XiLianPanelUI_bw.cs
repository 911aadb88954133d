/*
 * A button that sends GlyphsRefresh_bw for the current XiLian item, slot and type, plus the row
 * that shows one glyph attribute. RefreshInfo_bw maps is_locked onto the row. 0 shows the activate
 * button and greyed placeholder text, 1 shows an unchecked lock box with the effect text, and 2
 * shows a checked box. Any other value hides both buttons and keeps the old text.
 */
using UnityEngine;
using socket_struct;

/// <summary>
/// 刷新属性按钮
/// </summary>
public class XiLianFreshBtn_bw : MonoBehaviour
{
	/// <summary>
	/// 引用了主界面
	/// </summary>
	public XiLianPanelUI_bw _XiLianUI;
	
	private void OnClick()
	{
		GameSendMsg.GlyphsRefresh_bw(Game.RuneMgr.CurXiLianItemID, Game.RuneMgr.CurXiLianSlot, (int)Game.RuneMgr.XiLianType);
	}
}

/// <summary>
/// 属性界面信息
/// </summary>
public class XiLianAttrInfo_bw : MonoBehaviour
{
	//属性激活按钮
	public GameObject _BtnActive;
	//属性锁 按钮
	public UICheckbox _BtnLock;
	//属性说明
	public UILabel _DescLabel;
	
	//解锁按钮
	public GameObject _BtnUnlock;
	
	//属性状态
	public int _Status;
	
	//condtiont属性 插槽索引
	public int _SlotIndex;
	
	//锁定精灵
	public UISprite _LockSprite;
	
	//数据源
	private	socket_struct.StructGlyphsInfo _attr;
	
	//是否能锁定
	private	bool _canLock = true;

    private bool _bLateRefresh = true;

	/// <summary>
	/// 根据所取得的数据语言信息，刷新界面显示
	/// </summary>
	public void RefreshInfo_bw(StructGlyphsInfo attr)
	{
		_attr = attr;
		CanLock = true;
        _bLateRefresh = false;

		_BtnActive.gameObject.SetActiveRecursively(false);
		_BtnLock.gameObject.SetActiveRecursively(false);

        if (attr.is_locked == 0)
        {
            _BtnActive.gameObject.SetActiveRecursively(true);
            _BtnLock.gameObject.SetActiveRecursively(false);

			string ss = ExlDataMgr.GetText(GCGameText_bw.GC_Text_8013);
            _DescLabel.text = ss;
            _DescLabel.color = ClientItemInfo._DisableTint;
        }
		else if( attr.is_locked == 1) // 未锁上，显示条目
        {
            _BtnLock.gameObject.SetActiveRecursively(true);
            _BtnLock.isChecked = false;

			// The text is the effect name, a space, a plus and the value, for example "name +15".
			// RuneMgr picks the colour, and text 8007 is appended when IsGlyMaxAttr reports the
			// maximum.
			_DescLabel.text = string.Format("{0} +{1:d}",ExlDataMgr.GetPublicEffectString(attr.effect),attr.value);
			_DescLabel.color = Game.RuneMgr.GetColor(Game.RuneMgr.CurXiLianItemID, attr.effect, attr.value);

			if (Game.RuneMgr.IsGlyMaxAttr(Game.RuneMgr.CurXiLianItemID, attr.effect, attr.value))
			{
				string ss = ExlDataMgr.GetText(GCGameText_bw.GC_Text_8007);
				_DescLabel.text = _DescLabel.text + ss;
			}
        }
		else if (attr.is_locked == 2)//已经锁上，显示条目
        {
            _BtnLock.gameObject.SetActiveRecursively(true);
            _BtnLock.isChecked = true;
            // Set so Update applies the checked state again on the next frame.
            _bLateRefresh = true;


			_DescLabel.text = string.Format("{0} +{1:d}",ExlDataMgr.GetPublicEffectString(attr.effect),attr.value);
			_DescLabel.color = Game.RuneMgr.GetColor(Game.RuneMgr.CurXiLianItemID, attr.effect, attr.value);

			if (Game.RuneMgr.IsGlyMaxAttr(Game.RuneMgr.CurXiLianItemID, attr.effect, attr.value))
			{
				string ss = ExlDataMgr.GetText(GCGameText_bw.GC_Text_8007);
				_DescLabel.text = _DescLabel.text + ss;
			}
        }

		_Status = attr.is_locked;
	}

	/// <summary>
	/// 改变锁状态
	/// </summary>
	private void OnCheckLockState_bw()
	{
		// Checked maps to status 2 and unchecked to 1. _Status changes even when CanLock blocks
		// the request.
		if (_BtnLock.isChecked)
		{
			_Status = 2;
		}
		else
		{
			_Status = 1;
		}

		if (CanLock)
		{
			GameSendMsg.GlyphsLock_bw(Game.RuneMgr.CurXiLianItemID, Game.RuneMgr.CurXiLianSlot, _SlotIndex, _Status, (int)Game.RuneMgr.XiLianType);
		}
	}
	
	/// <summary>
	/// 隐藏符文的激活按钮
	/// </summary>
	public void ActiveBtnHide_bw()
	{
		_BtnActive.gameObject.SetActiveRecursively(false);
	}
	
	private void InitData_bw()
	{
		_BtnActive.gameObject.SetActiveRecursively(true);
		_DescLabel.text = string.Empty;
	}

    
    private void Update()
    {
        // The flag starts true, so the first Update checks the box unless RefreshInfo_bw has
        // already cleared it.
        if (_bLateRefresh)
        {
            _BtnLock.isChecked = _bLateRefresh;
            _bLateRefresh = false;
        }
    }
	
	void OnEnable()
	{
		// Every enable resets the row to the activate button and an empty label until
		// RefreshInfo_bw fills it.
		InitData_bw();
	}
	
	public bool CanLock
	{
		get
		{
			return _canLock;
		}
		set
		{
			_canLock = value;
			if (_canLock)
			{
				_BtnLock.enabled = true;
			}
			else
			{
				_BtnLock.enabled = false;
			}
		}
	}
}
