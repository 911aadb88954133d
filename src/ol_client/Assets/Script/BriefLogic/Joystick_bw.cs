/*
 * Virtual joystick driven by press and drag events. The last touch is converted into this object's
 * local space and clamped to _radius, and the thumb is placed there. Force is the distance divided
 * by the radius, and Position is x and y divided by the radius. Release or disable resets
 * everything to zero.
 */
using UnityEngine;

/// <summary>
/// 虚拟摇杆: 按住拖动摇杆头, Position为方向(-1~1), Force为推动力度(0~1)
/// </summary>
public class Joystick_bw : MonoBehaviour
{
    /// <summary>摇杆头</summary>
    public Transform _thumb;
    /// <summary>摇杆可推动的半径(本地坐标)</summary>
    public float _radius = 60f;
    /// <summary>力度小于此值视为没有推动</summary>
    public float _deadZone = 0.1f;

    private bool _pressed;
    private Vector2 _position;
    private float _force;

    public Vector2 Position
    {
        get { return _position; }
    }

    public float Force
    {
        get { return _force; }
    }

    private void OnPress(bool pressed)
    {
        _pressed = pressed;
        if (pressed)
        {
            UpdateTouch_bw();
        }
        else
        {
            Reset_bw();
        }
    }

    private void OnDrag(Vector2 delta)
    {
        if (_pressed)
        {
            UpdateTouch_bw();
        }
    }

    private void OnDisable()
    {
        _pressed = false;
        Reset_bw();
    }

    /// <summary>
    /// 由触点位置算出摇杆方向与力度
    /// </summary>
    private void UpdateTouch_bw()
    {
        Camera cam = UICamera.lastCamera;
        if (cam == null || _radius <= 0)
        {
            return;
        }
        // The absolute last touch position is used rather than the drag delta, so the thumb tracks
        // the finger itself.
        Vector3 world = cam.ScreenToWorldPoint(new Vector3(UICamera.lastTouchPosition.x, UICamera.lastTouchPosition.y, 0f));
        Vector3 local = transform.InverseTransformPoint(world);
        // z is dropped so that depth does not add to the magnitude.
        local.z = 0;
        if (local.magnitude > _radius)
        {
            local = local.normalized * _radius;
        }
        if (_thumb != null)
        {
            _thumb.localPosition = local;
        }
        // Example with a radius of 60: a touch at (30, 40) has magnitude 50, giving force 0.83 and
        // Position (0.5, 0.67). A touch at (90, 120) is clamped to (36, 48), giving force 1 and
        // Position (0.6, 0.8).
        _force = local.magnitude / _radius;
        // Example: 5 units out of 60 gives 0.083, which is below 0.1, so both outputs are zero
        // while the thumb still moves.
        if (_force < _deadZone)
        {
            _force = 0;
            _position = Vector2.zero;
        }
        else
        {
            _position = new Vector2(local.x / _radius, local.y / _radius);
        }
    }

    private void Reset_bw()
    {
        _force = 0;
        _position = Vector2.zero;
        if (_thumb != null)
        {
            _thumb.localPosition = Vector3.zero;
        }
    }

    public void DestoryAll_bw()
    {
        Reset_bw();
        _thumb = null;
        Destroy(gameObject);
    }
}
