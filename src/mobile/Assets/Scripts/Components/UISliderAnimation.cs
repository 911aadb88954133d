/*
 * Set moves the main slider straight to the new value and puts the back slider at the old value.
 * Update then lerps the back slider over _Duration seconds. When the lerp finishes, it stops and
 * calls the callback once.
 */
using UnityEngine;

/// <summary>
/// 血条动画: 前景条立即到新值, 背景条在 _Duration 秒内从旧值缓动到新值, 结束时回调
/// </summary>
public class UISliderAnimation : MonoBehaviour
{
    public delegate void CallbackHandler_bw();

    public UISlider _Slider;            //前景条(空时取本节点上的)
    public UISlider _BackSlider;        //缓动的背景条
    public float _Duration = 0.5f;      //缓动时间

    private float _From;
    private float _To;
    private float _Time;
    private bool _Playing;
    private CallbackHandler_bw _Callback;

    public void Set(float oldValue, float newValue, CallbackHandler_bw callback)
    {
        if (_Slider == null)
        {
            // The fallback lookup runs only while _Slider is unassigned. It returns null if this
            // object has no UISlider.
            _Slider = GetComponent<UISlider>();
        }
        _From = oldValue;
        _To = newValue;
        _Time = 0f;
        _Callback = callback;
        _Playing = true;
        if (_Slider != null)
        {
            _Slider.sliderValue = newValue;
        }
        if (_BackSlider != null)
        {
            _BackSlider.sliderValue = oldValue;
        }
    }

    void Update()
    {
        if (!_Playing)
        {
            return;
        }
        _Time += Time.deltaTime;
        // A duration of zero or less finishes on the first frame and avoids a division by zero.
        float t = _Duration > 0f ? Mathf.Clamp01(_Time / _Duration) : 1f;
        if (_BackSlider != null)
        {
            _BackSlider.sliderValue = Mathf.Lerp(_From, _To, t);
        }
        if (t >= 1f)
        {
            _Playing = false;
            // The callback is cleared before it is invoked. This makes it run only once, and a Set
            // made from inside the callback keeps its own new callback.
            CallbackHandler_bw callback = _Callback;
            _Callback = null;
            if (callback != null)
            {
                callback();
            }
        }
    }
}
