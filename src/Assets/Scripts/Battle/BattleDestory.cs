/*
 * Unloads the main texture of the battle background material when this component is disabled.
 */
using UnityEngine;

public class BattleDestory : MonoBehaviour
{

    public string _BattleMapMaterial = "Textures/UI/SimpleTexture/PvpBg";

    private void OnDisable()
    {
        //卸载战场材质
        Material _BattleMatr = Resources.Load(_BattleMapMaterial) as Material;
        if (_BattleMatr.mainTexture != null)
        {
            Resources.UnloadAsset(_BattleMatr.mainTexture);
        }

    }

}
