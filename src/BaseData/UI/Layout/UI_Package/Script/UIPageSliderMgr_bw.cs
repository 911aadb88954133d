/*
 * Slides this node sideways so that page n ends up where page 0 started. The first turn or reset
 * records the node's starting x, and every turn targets that x minus n page widths. A turn either
 * jumps at once or is eased in Update, which moves toward the target each frame and snaps when
 * within half a unit. OnTurnPage goes up the hierarchy when a turn starts, and OnTurnStop when the
 * node comes to rest.
 */
using UnityEngine;

/// <summary>
/// 横向翻页: pages 是本节点下按页宽横排的页, 翻到第n页时把本节点移到 -n*页宽;
/// 翻页开始向上发 OnTurnPage(n), 停下时向上发 OnTurnStop(n)
/// </summary>
public class UIPageSliderMgr_bw : MonoBehaviour
{
    public GameObject[] pages = new GameObject[0];  //所有页
    public GameObject pageCell0;                    //第一页
    public float pageWidth;                         //页宽, 0 时取前两页的间距
    public float turnSpeed = 10f;                   //翻页缓动速度

    private int _LastPage;
    private bool _Turning;
    private float _TargetX;
    private float _OriginX;
    private bool _OriginSet;

    /// <summary>
    /// 最后翻到的页
    /// </summary>
    public int GetLastPage()
    {
        return _LastPage;
    }

    /// <summary>
    /// 同点击第page页的页签: 缓动翻到该页
    /// </summary>
    public void SimulatorOnClickTurnPage(int page)
    {
        TurnTo(page, false);
    }

    /// <summary>
    /// 不经页签(左右箭头/拖动)缓动翻到第page页
    /// </summary>
    public void SimulatorOnClickTurnPageWithoutButton(int page)
    {
        TurnTo(page, false);
    }

    /// <summary>
    /// 立即翻到第page页
    /// </summary>
    public void SimulatorOnClickTurnPageImmediately(int page)
    {
        TurnTo(page, true);
    }

    /// <summary>
    /// 清空所有页, 回到起始位置
    /// </summary>
    public void OnReset()
    {
        RecordOrigin();
        pages = new GameObject[0];
        pageCell0 = null;
        _LastPage = 0;
        _Turning = false;
        SetX(_OriginX);
    }

    /// <summary>
    /// With pageWidth unset, pages at x 0 and 640 give 640. Fewer than two pages give 0, so every
    /// turn then targets the origin.
    /// </summary>
    float PageWidth()
    {
        if (pageWidth > 0f)
        {
            return pageWidth;
        }
        if (pages != null && pages.Length > 1 && pages[0] != null && pages[1] != null)
        {
            return Mathf.Abs(pages[1].transform.localPosition.x - pages[0].transform.localPosition.x);
        }
        return 0f;
    }

    void RecordOrigin()
    {
        // Only the first call records the origin, so later turns measure from where the node
        // started, not from the current page.
        if (!_OriginSet)
        {
            _OriginX = transform.localPosition.x;
            _OriginSet = true;
        }
    }

    void TurnTo(int page, bool immediately)
    {
        RecordOrigin();
        if (pages != null && pages.Length > 0)
        {
            // Out-of-range pages are clamped, e.g. page 7 of 3 becomes 2; with no pages the raw
            // index is kept.
            page = Mathf.Clamp(page, 0, pages.Length - 1);
        }
        _LastPage = page;
        _TargetX = _OriginX - page * PageWidth();
        NotifyUp("OnTurnPage", page);
        if (immediately)
        {
            _Turning = false;
            SetX(_TargetX);
            NotifyUp("OnTurnStop", page);
        }
        else
        {
            _Turning = true;
        }
    }

    void Update()
    {
        if (!_Turning)
        {
            return;
        }
        // Each frame covers a fixed share of the remaining gap (turnSpeed*deltaTime, capped at 1),
        // so the motion slows near the target.
        float x = Mathf.Lerp(transform.localPosition.x, _TargetX, Mathf.Clamp01(turnSpeed * Time.deltaTime));
        if (Mathf.Abs(x - _TargetX) < 0.5f)
        {
            x = _TargetX;
            _Turning = false;
        }
        SetX(x);
        if (!_Turning)
        {
            NotifyUp("OnTurnStop", _LastPage);
        }
    }

    /// <summary>
    /// 通知本节点和所有上级节点
    /// </summary>
    void NotifyUp(string method, int page)
    {
        for (Transform t = transform; t != null; t = t.parent)
        {
            t.gameObject.SendMessage(method, page, SendMessageOptions.DontRequireReceiver);
        }
    }

    void SetX(float x)
    {
        Vector3 pos = transform.localPosition;
        pos.x = x;
        transform.localPosition = pos;
    }
}
