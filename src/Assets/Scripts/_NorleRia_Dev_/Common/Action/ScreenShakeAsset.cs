using UnityEngine;

/// <summary>
/// 震屏参数(动画事件或ShakeAsset目录下的资源)
/// </summary>
public class ScreenShakeAsset : ScriptableObject
{
    /// <summary>持续时间(秒)</summary>
    public float _time = 0.3f;
    /// <summary>最大偏移(像素)</summary>
    public Vector2 _range = new Vector2(8f, 8f);
    /// <summary>每秒抖动次数</summary>
    public float _frequency = 30f;
    /// <summary>幅度是否随时间衰减</summary>
    public bool _attenuation = true;
}
