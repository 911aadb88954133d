/*
 * Opens a panel prefab when clicked by handing _PanelPath to the UICommonCtrl under the "UI Root
 * (2D)" object; an empty path does nothing.
 */
using UnityEngine;

[AddComponentMenu("UI Custom/OpenNewPanel_bw")]
public class OpenNewPanel_bw : MonoBehaviour
{
    // 路径
    public string _PanelPath;

    void OnClick()
    {
        if (!string.IsNullOrEmpty(_PanelPath))
        {
            GameObject uiRoot = GameObject.Find("UI Root (2D)");

            UICommonCtrl uiCommonCtrl = uiRoot.GetComponentInChildren<UICommonCtrl>();

            uiCommonCtrl.OpenNewPanelPrefab_bw(_PanelPath);
        }
    }
}
