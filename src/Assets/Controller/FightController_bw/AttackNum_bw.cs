/*
 * Pooled floating hint for dodge, crit and sunder hits. A Play call moves the object to the hit
 * point, marks it Working and visible, and starts the chosen clip. Update then raises it every
 * frame until the clip's length has passed, then stops it and hides it for reuse.
 */
using UnityEngine;
using EasyMotion2D;

/// <summary>
/// 攻击提示飘字(闪避/暴击/破击): 在命中点播放对应动画并上浮, 播完回到空闲(Working=false)供复用
/// </summary>
public class AttackNum_bw : BaseBattleMgr_bw
{
    public SpriteAnimationClip _dodgeClip;
    public SpriteAnimationClip _critClip;
    public SpriteAnimationClip _sunderClip;
    /// <summary>上浮速度(每秒)</summary>
    public float _riseSpeed = 80f;

    private float _endTime;

    public void PlayDodgeEffect_bw(float x, float y)
    {
        Play_bw(_dodgeClip, x, y);
    }

    public void PlayCritEffect_bw(float x, float y)
    {
        Play_bw(_critClip, x, y);
    }

    public void PlaySunderEffect_bw(float x, float y)
    {
        Play_bw(_sunderClip, x, y);
    }

    private void Play_bw(SpriteAnimationClip clip, float x, float y)
    {
        if (clip == null)
        {
            return;
        }
        if (_spriteAnimation == null)
        {
            // The SpriteAnimation is fetched on first play, so an object without one still moves
            // and hides but shows no animation.
            _spriteAnimation = GetComponent<SpriteAnimation>();
        }
        Working = true;
        Visible = true;
        Vector3 pos = transform.position;
        pos.x = x;
        pos.y = y;
        transform.position = pos;
        // The end time comes from the clip length, e.g. a 0.8 s clip started at 10 s ends at 10.8
        // s, whatever the rise speed.
        _endTime = Time.time + clip.length;
        if (_spriteAnimation != null)
        {
            // Each clip is registered under its own name the first time it is played, so one
            // object can show all three kinds.
            if (_spriteAnimation[clip.name] == null)
            {
                _spriteAnimation.AddClip(clip, clip.name);
            }
            _spriteAnimation.StopAll();
            _spriteAnimation.Play(clip.name);
        }
    }

    private void Update()
    {
        if (Working)
        {
            transform.position += Vector3.up * _riseSpeed * Time.deltaTime;
            if (Time.time >= _endTime)
            {
                if (_spriteAnimation != null)
                {
                    _spriteAnimation.StopAll();
                }
                Working = false;
                Visible = false;
            }
        }
    }
}
