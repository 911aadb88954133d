/*
 * A single drag icon, reached through static methods. Awake records the instance and hides it.
 * SelfActive_Bw shows it and moves it to the last touch immediately, and Update then follows the
 * touch while it is active. The other static methods change the animation and the sprite. Every
 * static call does nothing while no instance exists.
 */
using UnityEngine;

/// <summary>
/// 拖动神力时跟随手指的图标(场景里只有一个, 默认隐藏)
/// </summary>
public class UIDragCursor_bw : MonoBehaviour
{
    private static UIDragCursor_bw _Instance;

    public UISpriteAnimationEX_bw _Anim;    //神力特效
    public UISprite _PowerSprite;           //神力图标

    void Awake()
    {
        _Instance = this;
        gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        // The reference is cleared only if it still points to this instance, so a newer instance
        // is not lost.
        if (_Instance == this)
        {
            _Instance = null;
        }
    }

    void Update()
    {
        FollowTouch();
    }

    void FollowTouch()
    {
        Camera cam = UICamera.lastCamera;
        if (cam != null)
        {
            Vector2 touch = UICamera.lastTouchPosition;
            Vector3 pos = cam.ScreenToWorldPoint(new Vector3(touch.x, touch.y, 0f));
            // The icon keeps its own depth, and only x and y follow the touch.
            pos.z = transform.position.z;
            transform.position = pos;
        }
    }

    public static void SelfActive_Bw()
    {
        if (_Instance != null)
        {
            _Instance.gameObject.SetActive(true);
            // The icon is moved at once, so it does not appear at its old spot for a frame.
            _Instance.FollowTouch();
        }
    }

    public static void SelfUnActive_bw()
    {
        if (_Instance != null)
        {
            _Instance.gameObject.SetActive(false);
        }
    }

    public static void UpdateAnim_bw(string animPre, int colorSeq, int speed)
    {
        if (_Instance != null && _Instance._Anim != null)
        {
            _Instance._Anim.SetAnim_bw(animPre, colorSeq, speed);
        }
    }

    /// <summary>
    /// 设置神力图标, 空则不显示
    /// </summary>
    public static void UpdatePowerSprite_bw(string spriteName)
    {
        if (_Instance == null || _Instance._PowerSprite == null)
        {
            return;
        }
        // A null or empty name hides the sprite and leaves the previous spriteName unchanged.
        bool show = !string.IsNullOrEmpty(spriteName);
        _Instance._PowerSprite.gameObject.SetActive(show);
        if (show)
        {
            _Instance._PowerSprite.spriteName = spriteName;
        }
    }
}
