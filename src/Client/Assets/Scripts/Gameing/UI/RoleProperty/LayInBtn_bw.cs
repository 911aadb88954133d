/*
 * Unload button. In equip mode it asks the rune panel, through SendMessage, to unembed the current
 * rune; otherwise it shows text 8005. Either way it closes _XiLianUI.
 */
using UnityEngine;

public class LayInBtn_bw : MonoBehaviour
{
	//符文界面脚本
	public  GameObject _RuneUI;
	//符文选择界面
	public GameObject _XiLianUI;

	private void OnClick()
	{
         if (Game.RuneMgr.XiLianType == Enum_XiLian_Type.Enum_XiLian_Equip)
         {
             _RuneUI.SendMessage("OnUnloadRuneItem_bw");
         }
         else
         {
             Game.ShowSystemText(GCGameText_bw.GC_Text_8005);
         }

        _XiLianUI.SetActiveRecursively(false);
	}
}
