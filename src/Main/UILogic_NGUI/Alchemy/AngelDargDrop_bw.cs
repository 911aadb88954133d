/*
 * A drop on this object clears the bless panel's drag state.
 */
using UnityEngine;

public class AngelDargDrop_bw : MonoBehaviour
{
    public AngelBlessUI_bw _BlessPanel;

    void OnDrop()
    {
        _BlessPanel.ResetMouse_bw();
    }
}
