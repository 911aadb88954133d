/*
 * Slides a set of side-panel nodes between two positions on each click and shows or hides the
 * achievement, shop and hang-up buttons to match. OnClick hides those buttons, starts a linear
 * tween for each node and flips _Inside. Each finished tween calls back CloseAchievement, which
 * re-stacks the three buttons and sets their visibility from the already flipped _Inside value.
 * Update keeps the chat window's simple mode in step with the same flag.
 */
using UnityEngine;
using static ItemApplication;

public class CrossButtonMove_bw : MonoBehaviour
{
    public ChatShowControl _ChatMgr;
    public GameObject _Achievement;
    public GameObject _GuaJi;
    public GameObject _ShopBtn;
    public GameObject _Charts;
    public AFKInfoMgr_bw _AFKMgr;

    public CrossBtnMoveGO[] _NodeList;
    public float _DuraTime;

    public GameObject _ChatPrefab;//聊天界面实例
    public GameObject _HallCityUI;

    public GameObject _BottomVertical;
	// Use this for initialization
	void Start () 
    {

	}

    /// <summary>
    /// True while the three buttons are meant to be shown; OnClick flips it at the end of every
    /// click, so CloseAchievement always sees the new value.
    /// </summary>
    private bool _Inside = true;
    public bool Inside
    {
        get
        {
            return _Inside;
        }
    }
    void Update()
    {
        if (_ChatMgr)
        {
            _ChatMgr.ShowSimple(_Inside);
        }
    }

    private void CloseAchievement()
    {
        if (_BottomVertical != null)
        {
            var tweenPos = _BottomVertical.GetComponent<TweenPosition>();
            // The stack base is the tween's vertical travel plus a 30 margin. With to.y -200 and
            // from.y 0 it is 230, which puts the shop button at 345 and the hang-up button at 450.
            float yOffset = System.Math.Abs(tweenPos.to.y) + System.Math.Abs(tweenPos.from.y) + 30;
            // Each button is only placed and shown if the guide has already unlocked it.
            if (Game.GuideMgr.CheckBtnActived_bw(_Achievement.name))
            {
                _Achievement.SetActive(_Inside);
                _Achievement.transform.localPosition = new Vector3(0, yOffset, 0);
            }

            if (Game.GuideMgr.CheckBtnActived_bw(_ShopBtn.name))
            {
                _ShopBtn.SetActive(_Inside);
                _ShopBtn.transform.localPosition = new Vector3(0, yOffset + 115, 0);
            }

            if (Game.GuideMgr.CheckBtnActived_bw(_GuaJi.name))
            {
                _GuaJi.SetActive(_Inside);
                _GuaJi.transform.localPosition = new Vector3(0, yOffset + 220, 0);
                if (_AFKMgr != null)
                {
                    _AFKMgr.OnShowInfo_bw(false);
                }
                if (_Inside)
                {
                    _AFKMgr._ShowHangInfo = true;
                }
            }
        }
    }

    void OnClick()
    {
        _Achievement.SetActive(false);
        _ShopBtn.SetActive(false);
        _GuaJi.SetActive(false);

        _AFKMgr.OnShowInfo_bw(false);

        for (int i = 0; i < _NodeList.Length; ++i)
        {
            var item = _NodeList[i];
            var preAreaPos = item._DestPos;
            // The start position begins as a copy of the destination and is passed by ref so
            // GetStartPos_bw can replace it.
            item._Mgr.GetStartPos_bw(ref preAreaPos);

            if (_Inside)
            {
                item._Mgr.gameObject.transform.localPosition = preAreaPos;
                // Naming CloseAchievement as the finish callback makes it run once for each node's
                // tween, and each run happens after _Inside has flipped.
                var tp = TweenPosition.Begin(item._Mgr.gameObject, _DuraTime,
                                          item._DestPos, this.gameObject, "CloseAchievement", UITweener.Method.Linear);
                tp.method = UITweener.Method.Linear;
                if (item._BackGoj != null)
                {
                    item._BackGoj.transform.localPosition = item._OutSidePos;
                }
            }
            else
            {
                item._Mgr.gameObject.transform.localPosition = item._DestPos;
                var tp = TweenPosition.Begin(item._Mgr.gameObject, _DuraTime, preAreaPos,
                                    this.gameObject, "CloseAchievement", UITweener.Method.Linear);
                tp.method = UITweener.Method.Linear;
                if (item._BackGoj != null)
                {
                    item._BackGoj.transform.localPosition = item._InSidePos;
                }
            }
        }
        _Inside = !_Inside;
    }
}
