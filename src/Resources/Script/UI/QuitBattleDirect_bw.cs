/*
 * Asks for confirmation before leaving the battle: on click it shows a message box, and on confirm
 * opens a loading indicator and exits through BattleMgr_bw. It removes itself in scene 1000.
 */
using UnityEngine;

public class QuitBattleDirect_bw : MonoBehaviour
{
    public GameObject MessageFather;

    // Use this for initialization
    void Awake()
    {
        if (Game.CurSceneAttrInfo.ID == 1000)
            GameObject.Destroy(gameObject);
    }

    void OnClick()
    {
        if (BattleMgr_bw.Instance != null)
        {
            string mess = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9448));
            MessageBox promptbox = new MessageBox();

            promptbox.Show(mess, MessageFather, delegate()
            {
                LittleLoading.Open(10f, true);
				BattleMgr_bw.Instance.ExitBattleScene_bw();
            });
        }
    }
}
