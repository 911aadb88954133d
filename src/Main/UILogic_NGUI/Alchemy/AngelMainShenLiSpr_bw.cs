/*
 * Flies the parent object to a target position at a fixed speed, then fires an optional
 * SendMessage callback and destroys the parent.
 */
using UnityEngine;

public class AngelMainShenLiSpr_bw : MonoBehaviour
{
    private Vector3 _ToPos;
    private Vector3 _FromPos;
    public GameObject _Parent;
    public UISprite _ShenLiSpr;
    public float _Speed;
    private GameObject _eventObj;
    private string _function;
	

    void OnMoveFinish_bw()
    {
        if (_eventObj != null)
        {
            _eventObj.SendMessage(_function);
        }
        _Parent.SetActiveRecursively(false);
        Destroy(_Parent);
    }

    public void Init_bw(Vector3 vFromPos, Vector3 vToPos)
    {
        _FromPos = vFromPos;
        _ToPos = vToPos;
        // The duration is distance divided by speed, so 300 units at a _Speed of 600 take 0.5
        // seconds.
        float dis = Vector3.Distance(_FromPos, _ToPos);
        TweenPosition tp = TweenPosition.Begin(_Parent, dis / _Speed, _ToPos);
        
        tp.eventReceiver = this.gameObject;
        tp.callWhenFinished = "OnMoveFinish_bw";
    }

    /// <summary>
    /// This must be set before the tween ends; otherwise OnMoveFinish_bw has no receiver and only
    /// destroys the parent.
    /// </summary>
    public void SendCallBack(GameObject obj, string func)
    {
        _eventObj = obj;
        _function = func;
    }
}
