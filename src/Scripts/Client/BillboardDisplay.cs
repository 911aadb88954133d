/*
 * Shows the billboard button only while the billboard manager holds non-empty text, checking once
 * on enable and again on every UpdateBillBoardInfo event until the object is disabled.
 */
using UnityEngine;


//告示按钮显示
public class BillboardDisplay : MonoBehaviour
{
    public GameObject BillBoardBtn;
    void OnEnable()
    {
        BillBoardBtn.SetActive(false);
        RefreshBtn();
        Singleton<Game>.Instance.BillboardMgr.UpdateBillBoardInfo += RefreshBtn;
    }
    void OnDisable()
    {
        // Removing the handler here matches the subscription in OnEnable, so repeated enable and
        // disable cycles never leave more than one RefreshBtn attached.
        Singleton<Game>.Instance.BillboardMgr.UpdateBillBoardInfo -= RefreshBtn;
    }

    //刷新告示按钮
    void RefreshBtn()
    {
        string content = Singleton<Game>.Instance.BillboardMgr.text;
        if (!string.IsNullOrEmpty(content))
        {
            BillBoardBtn.SetActive(true);
        }
        else
        {
            BillBoardBtn.SetActive(false);
        }
    }
}
