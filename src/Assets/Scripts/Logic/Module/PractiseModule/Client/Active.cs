/*
 * A click sets the next scene to BattleMultipleUI and loads it asynchronously.
 */
using UnityEngine;

public class Active : MonoBehaviour
{
    void OnClick()
    {
        Game.NextScene = "BattleMultipleUI";
        Singleton<Game>.Instance.LoadSceneLevelAsync_bw(Game.NextScene, GameClientStatus_bw.GC_PveMulity);
    }
}
