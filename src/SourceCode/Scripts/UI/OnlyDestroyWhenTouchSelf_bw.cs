/*
 * Hides a popup when a new touch lands outside a panel's on-screen rectangle. Update reacts only
 * on the frame the touch count rises from zero. It tests the first touch against a rectangle
 * centered on _ObjPanel's screen position and sized from _BGSprite's local scale, and calls
 * ExectTouchHide on a miss. Hiding is refused while an active beginner guide icon exists;
 * otherwise the panel is deactivated and reparented under the main UI panel, or destroyed when
 * none can be found.
 */
using UnityEngine;

[AddComponentMenu("UI Custom/OnlyDestroyWhenTouchSelf_bw")]
public class OnlyDestroyWhenTouchSelf_bw : MonoBehaviour
{
    // 父窗体
    private Transform _UIMainPanel;

    /// <summary>
    /// Touch count from the previous frame; a held touch keeps it above zero, so only fresh touches
    /// are tested.
    /// </summary>
    [System.NonSerialized]
    public int _OldTouchNum = 0;

    // 要关闭的窗体
    public GameObject _HidePanel;

    public Transform _ObjPanel;

    public Transform _UIRoot;

    public Camera _UICamera;

    public GameObject _BGSprite;

    private bool CheckCanHide_bw()
    {
        GameObject beginGuideGo = GameObject.Find("BeginnerGuideIcon_bw");
        if ((beginGuideGo != null) && beginGuideGo.active)
            return false;

        return true;
    }
    
    void Update()
    {
        if (Input.touchCount > 0 && _OldTouchNum == 0)
        {
            Vector2 pos = Input.GetTouch(0).position;

            if (CheckInRange_bw(pos.x, pos.y) == false)
            {
                ExectTouchHide();
            }
        }

        _OldTouchNum = Input.touchCount;
    }

    public void ExectTouchHide()
    {
        if (!CheckCanHide_bw())
            return;

        HidePanel_bw();
    }

    // 隐藏面板 子面板关闭
    public void HidePanel_bw()
    {
        //如果窗体为空了需要找窗体

        if (_UIMainPanel == null)
        {
            GameObject UIObj = GameObject.Find("MainUIPanel");
            if (UIObj != null)
            {
                _UIMainPanel = UIObj.transform;
            }
        }

        //如果没有父窗体，则直接删除子窗体
        if (_UIMainPanel == null)
        {
            // With no main panel to return to, the popup is destroyed instead of kept for reuse.
            Destroy(_HidePanel);
            return;
        }

        _HidePanel.SetActiveRecursively(false);

        if (_UIMainPanel != null)
        {
            _HidePanel.transform.parent = _UIMainPanel;
        }
    }

    // 检测是否在UI范围内
    private bool CheckInRange_bw(float x, float y)
    {
        Vector3 scale = GetLocalScale_bw(WidthAndHeight);
        Vector3 centerPos = _UICamera.WorldToScreenPoint(_ObjPanel.position);
        // Half-open test: a touch exactly on the left or bottom edge counts as inside, one on the
        // right or top edge as outside.
        if ((x >= centerPos.x - scale.x / 2) && (x < centerPos.x + scale.x / 2)
            && (y >= centerPos.y - scale.y / 2) && (y < centerPos.y + scale.y / 2))
            return true;

        return false;
    }
    // 将传进来的长宽转换为本地非UI坐标内的大小
    private Vector3 GetLocalScale_bw(Vector3 scale)
    {
        // The scaled size is projected as if it were a world point and half the screen is
        // subtracted, which gives its pixel size only when the world origin projects to the screen
        // center.
        scale = _UICamera.WorldToScreenPoint(scale * _UIRoot.localScale.x);
        scale.x -= Screen.width / 2f;
        scale.y -= Screen.height / 2f;
        return scale;
    }

    // 检查宽高
    private Vector3 WidthAndHeight
    {
        get
        {
            return _BGSprite.transform.localScale;
        }
    }

    public void InitData_bw(Transform panel)
    {
        // 父窗体
        _UIMainPanel = panel;

        // If the UI root isn't found, _UICamera and _UIRoot keep their inspector values.
        GameObject uiRoot = GameObject.Find("UI Root (2D)");
        if (uiRoot != null)
        {
            UIMainMgr_bw mainMgr = uiRoot.GetComponentInChildren<UIMainMgr_bw>();
            _UICamera = mainMgr._MainCamera;
            _UIRoot = mainMgr._UIRoot.transform;
        }
    }
}
