/*
 * Horizontal paging by drag. SetData must be called first. OnDrag moves the target node by each x
 * delta and adds the delta to a running total. On release, the total is turned into whole pages
 * and UIPageSliderMgr_bw is told to turn to that page.
 */
using UnityEngine;

/// <summary>
/// 拖动页: 横向拖动时移动翻页节点, 松手后翻到最近的一页
/// </summary>
public class UIDragXPage : MonoBehaviour
{
    private Transform _Target;      //翻页节点(挂 UIPageSliderMgr_bw)
    private float _PageWidth;
    private int _PageCount;
    private float _DragX;           //本次拖动的距离

    public void SetData(Transform target, float pageWidth, int pageCount)
    {
        _Target = target;
        _PageWidth = pageWidth;
        _PageCount = pageCount;
    }

    void OnPress(bool pressed)
    {
        if (pressed)
        {
            _DragX = 0f;
            return;
        }
        if (_Target == null || _PageWidth <= 0f)
        {
            return;
        }
        UIPageSliderMgr_bw mgr = _Target.GetComponent<UIPageSliderMgr_bw>();
        if (mgr != null)
        {
            // Dragging left (negative x) moves forward. Example: width 400, last page 1, drag of
            // -250 gives round(-0.625) = -1, so the result is page 2. The value is then clamped to
            // 0 through count-1.
            int page = mgr.GetLastPage() - Mathf.RoundToInt(_DragX / _PageWidth);
            mgr.SimulatorOnClickTurnPageWithoutButton(Mathf.Clamp(page, 0, _PageCount - 1));
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (_Target == null)
        {
            return;
        }
        _DragX += delta.x;
        Vector3 pos = _Target.localPosition;
        pos.x += delta.x;
        _Target.localPosition = pos;
    }
}
