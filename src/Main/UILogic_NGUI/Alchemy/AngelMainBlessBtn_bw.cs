/*
 * Clicking swaps from the main panel to the bless panel, clearing the main panel's effects before
 * hiding it.
 */
using UnityEngine;

public class AngelMainBlessBtn_bw : MonoBehaviour
{
    public AngelMainUI_bw _MainPanel;
    public GameObject _BlessPanel;

    void OnClick()
    {
        _MainPanel.DestroyEffects_bw();
        _BlessPanel.SetActiveRecursively(true);
        _MainPanel.gameObject.SetActiveRecursively(false);
    }
}
