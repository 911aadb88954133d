/*
 * Two XiLian buttons. The lock button always sends status 2 for its attribute's slot. The activate
 * button first asks for confirmation, showing text 8015 with _Xlid * 20 (3 gives 60), and sends
 * GlyphsOpen_bw only on confirm.
 */
using UnityEngine;
using socket_struct;

public class XiLianLockBtn : MonoBehaviour
{
	public	XiLianAttrInfo_bw Attr;
	
	void OnClick()
	{
		//发送锁定消息
        GameSendMsg.GlyphsLock_bw(Game.RuneMgr.CurXiLianItemID, Game.RuneMgr.CurXiLianSlot, Attr._SlotIndex, 2, (int)Game.RuneMgr.XiLianType);
	}
}

/// <summary>
/// 激活按钮控制脚本
/// </summary>
public class XiLianActiveBtn_bw : MonoBehaviour
{
	public int _Xlid;
	
	public XiLianAttrInfo_bw _XLAttr;
	/// <summary>
	/// 激活按钮控制
	/// </summary>
	private void OnClick()
	{
		MessageBox _msg = new MessageBox();
		string ss = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_8015), _Xlid * 20);
		
		_msg.Show(ss, gameObject,
		          delegate()
		          {
			GameSendMsg.GlyphsOpen_bw(Game.RuneMgr.CurXiLianItemID, Game.RuneMgr.CurXiLianSlot, (int)Game.RuneMgr.XiLianType);
		}, null, -99999);
	}
}
