/*
 * While enabled, listens for the game's network disconnect event and reacts by opening the
 * disconnect panel and unloading unused assets.
 */
using UnityEngine;

public class Disconnect : MonoBehaviour
{

    void Update()
    {

    }

    void OnEnable()
    {
        Game.Instance.NetDisconnectEvt += CloseOnDisconnect;
    }
    void OnDisable()
    {
        Game.Instance.NetDisconnectEvt -= CloseOnDisconnect;
    }

    void CloseOnDisconnect()
    {
        Game.MonitorOpenUIPanel_bw(null, "disconnect");
        Resources.UnloadUnusedAssets();
    }
}
