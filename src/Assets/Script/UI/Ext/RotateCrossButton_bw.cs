/*
 * Each OnClick tweens _Target between its starting local rotation and that rotation offset by
 * _ClickV3, alternating direction every click, over _Duration seconds with ease-in-out.
 */
using UnityEngine;

public class RotateCrossButton_bw : MonoBehaviour {

    public Transform _Target;
    private bool _BInit = false;
    private Quaternion _Rot;
    public Vector3 _ClickV3  = Vector3.zero;
    public float _Duration  = 0.2f;
    private bool _DoRotate = true;

    private void InitData_bw()
    {
        _BInit      = true;
        // The base rotation is captured once, on the first click, so later tweens always aim at
        // the same two rotations instead of compounding.
        _Rot        = _Target.localRotation;
    }

    private void OnClick()
    {
        if (this.enabled)
        {
            if (!_BInit)
            {
                InitData_bw();
            }
            TweenRotation CommentTween = TweenRotation.Begin(_Target.gameObject, _Duration, _DoRotate ? _Rot * Quaternion.Euler(_ClickV3) : _Rot);
            CommentTween.method = UITweener.Method.EaseInOut;
            _DoRotate = !_DoRotate;
        }
    }
}
