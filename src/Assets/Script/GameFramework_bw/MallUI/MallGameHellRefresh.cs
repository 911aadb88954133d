/*
 * Drives the mall's refresh countdown label. MallRefres runs at Start and on each RefresMalls
 * event, reading RefreshMall and RefreshBol from Game.MallFriendMgr. Update shows the remaining
 * time while the countdown is on.
 */
using UnityEngine;

public class MallGameHellRefresh : MonoBehaviour
{
    public UILabel TimeLabel;
    public GameObject Effect;
    private long d_delta;
    private int delta;
    private bool bols;

    void Start()
    {
        MallRefres();
        Singleton<Game>.Instance.RefresMalls += MallRefres;
    }

    void OnDestroy()
    {
        Singleton<Game>.Instance.RefresMalls -= MallRefres;
    }

    void MallRefres()
    {
        int refreshbol = Game.MallFriendMgr.RefreshMall;
        bool bol = Game.MallFriendMgr.RefreshBol;
        Effect.SetActive(false);
        // Of the four cases, only RefreshMall 1 with RefreshBol false stops the countdown and
        // shows the effect with fixed text; any other RefreshMall value leaves bols as it was.
        if (refreshbol == 0 && bol)
        {
            bols = true;
        }
        else if (refreshbol == 0 && !bol)
        {
            bols = true;
        }
        else if (refreshbol == 1 && bol)
        {
            bols = true;
        }
        else if (refreshbol == 1 && !bol)
        {
            bols = false;
            Effect.SetActive(true);
            TimeLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9744).ToString();
        }
    }

    void OnClick()
    {
        // This only sets the flag; the label changes when the next RefresMalls event reruns
        // MallRefres.
        Game.MallFriendMgr.RefreshBol = true;
    }

    void Update()
    {
        if (bols)
        {
            d_delta = Game.MallFriendMgr.NextRefreshTime - Game.GainServerTimeInMills_bw() / 1000L;
            delta = (int)d_delta + 1;
            TimeLabel.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9745), delta / 3600, (delta % 3600) / 60, delta % 60);
        } 
    }
}
