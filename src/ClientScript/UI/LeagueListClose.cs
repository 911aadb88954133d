/*
 * Close button. A player already in a union only destroys mainPanel, while a player without one
 * leaves by loading levelName with the configured client state.
 */
using UnityEngine;
using socket_StructPlayer_0018;

public class LeagueListClose : MonoBehaviour 
{

    public string levelName;
    public GameClientStatus_bw state = GameClientStatus_bw.GC_Null;

    public GameObject mainPanel;

    void OnClick()
    {
        if (Game.TradeUnionMgr.Id > 0)
        {
            GameObject.Destroy(mainPanel);
            return;
        }

        Singleton<Game>.Instance.LoadSceneLevelAsync_bw(levelName, state);

    }
}
