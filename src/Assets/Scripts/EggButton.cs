/*
 * An egg in a smash-the-egg panel that sends a smash request when clicked and then shows and
 * animates the reward it held. Init places a hidden reward widget under the egg. SetItem fills
 * that widget with the item and count. MoveItem slides it to a fixed point, and TweenEnd destroys
 * it, so Init has to run again before the next SetItem. Clicks are gated by this egg's _bSmashed
 * and by the _bInWaitDataFromServer flag on the shared _main, which blocks other clicks while a
 * reply is pending.
 */
using UnityEngine;
using System.Collections.Generic;

public class EggButton : MonoBehaviour {

    public GameObject _FullImg;
    public GameObject _BrokenImg;
    public int        _index;
    public bool       _bSmashed;

    public GameObject m_Effect;
    public GameObject _animation;
    public int        _type;

    string     _itemPath = "PrefabN/UI/GoldEgg/eggEncourageItem";
    GameObject _PrefabWidget = null;
    UILabel    _itemCount;

    public EggUIManager _main;

    float _bStarMoveItem = -1;

	// Use this for initialization
	void Start () {
        Init();
	}

    void OnEnable()
    {
    }

    public void Init()
    {
            // Removes any widget from an earlier Init so a second call replaces it instead of
            // adding a second one.
            Object.DestroyImmediate(_PrefabWidget);
            GameObject prefabItemShow = (GameObject)Resources.Load(_itemPath, typeof(GameObject));
            // The widget is added under the egg's parent, so it sits beside the egg rather than
            // inside it.
            _PrefabWidget = NGUITools.AddChild(this.transform.parent.gameObject, prefabItemShow);
            Vector3 pos = this.transform.localPosition;
            // For example, an egg at local (100, 50, 0) puts the widget at (100, 35, -20).
            pos.y -= 15;
            pos.z = -20;
            _PrefabWidget.transform.localPosition= pos;

            _itemCount = _PrefabWidget.GetComponentInChildren<UILabel>();

            // Kept hidden until SetItem has a reward to show.
            _PrefabWidget.SetActive(false);
    }

	// Update is called once per frame
	void Update () {
	}

    public ClientItemInfo SetItem(long id, int num)
    {
        ClientItemInfo item = new ClientItem();
        item.Init((int)id, 0, 0, string.Empty, true);
        item._SellMallType = 1;

        _PrefabWidget.SetActive(true);
        _PrefabWidget.GetComponent<ItemInfoEx_bw>().SetItemInfo_bw(item);

        // A count is shown only for stacks above one, so a single item has a blank label.
        if (num > 1)
            _itemCount.text = num.ToString();
        else
            _itemCount.text = string.Empty;

        _bStarMoveItem = 0;

        return item;
    }

    public void MoveItem()
    {
        if (_PrefabWidget != null)
        {
            Vector3 pos = new Vector3(530, -300, -30);
            Vector3 topos = _PrefabWidget.transform.localPosition;
            // Moves the widget to z -30 before tweening so it keeps that depth while it travels.
            topos.z = -30;
            _PrefabWidget.transform.localPosition = topos;
            
            TweenPosition tw = TweenPosition.Begin (_PrefabWidget, 0.5f, pos);
            tw.method = UITweener.Method.Linear;
            TweenPosition anim = _PrefabWidget.GetComponent<TweenPosition>();
            // When the tween finishes, NGUI calls TweenEnd by name on this GameObject, which then
            // removes the widget.
            anim.callWhenFinished = "TweenEnd";
            anim.eventReceiver = this.gameObject;
            anim.enabled = true;
        }
    }

    void TweenEnd()
    {
        _PrefabWidget.SetActive(false);
        Object.Destroy(_PrefabWidget);
        _PrefabWidget = null;
    }

    /// <summary>
    /// Sets the smashed.
    /// </summary>
    /// <param name="broked">If set to <c>true</c> broked.</param>
    /// <param name="playEffect">If set to <c>true</c> play effect.</param>
    /// <param name="bShowBroken">If set to <c>true</c> show the broken avatar.</param>
    public void SetSmashed(bool broked, bool playEffect = true, bool bShowBroken = false)
    {
        _FullImg.SetActive(!broked);
        // The broken image follows only bShowBroken, so a smashed egg can have both images hidden.
        _BrokenImg.SetActive(bShowBroken);
        _bSmashed = broked;
        // The queued entry uses _index minus one, so the egg with _index 1 is added as 0, together
        // with the manager's current OpenEggType.
        if (playEffect)
            Singleton<Game>.Instance.EggMgr.AddEggSmashList(_index - 1, (Singleton<Game>.Instance.EggMgr.OpenEggType));
    }

    public void showEffect()
    {
        Vector3 pos = this.transform.localPosition;
        pos.y += 50;
        m_Effect.transform.localPosition = pos;
        m_Effect.transform.localScale = Vector3.one;
        _main.ShowEffect(Vector3.one, pos);
    }

    public void OnClick()
    {
        // Sets the shared wait flag right after sending, so more clicks on any egg of the panel do
        // nothing until the flag is cleared.
        if (!this._bSmashed && !_main._bInWaitDataFromServer)
        {
            List<long> v = new List<long>();
            v.Add(_index);
            GameSendMsg.SendSmashEgg(v);
            _main._bInWaitDataFromServer = true;
        }
    }
}
