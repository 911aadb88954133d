/*
 * Plays an effect animation that follows a city player transform. PlayEffectAnimation_bw stores
 * the player, loads the clip from a bundle on first use and starts it if idle. While it plays,
 * Update copies the player's position to the effect and keeps this renderer's depth one less than
 * the player's SpriteRenderer depth. StopEffectAnimation_bw only stops playback and leaves the
 * clip and target in place.
 */
using UnityEngine;
using EasyMotion2D;

public class OnlineHangEffect_bw : MonoBehaviour 
{
    private static string asset = "Assets/Resources/SpecialEffect/Scene/t_secne_41.asset";
 
    public Transform cityPlayer = null;

    SpriteAnimation _effectAnim = null;

    private SpriteAnimationClip _anmiClip = null;

    public SpriteRenderer _render=null;

	// Use this for initialization
	void Start () 
    {
        if (_effectAnim == null)
        {
             _effectAnim =gameObject.GetComponent<SpriteAnimation>();
        }
        
        if (_render == null)
        {
            _render = gameObject.GetComponent<SpriteRenderer>();
        }
	}

    // 加载动画片段
    void LoadAnimationClip()
    {
        // The clip is loaded once and cached; if the cast to SpriteAnimationClip yields null, the
        // next call tries again.
        if (_anmiClip != null)
        {
            return;
        }

        _anmiClip = Global.Instance.BundleManagerN.LoadBundleResource(asset, string.Empty, true, typeof(Object), false) as SpriteAnimationClip;
        // Existing clips are stopped and cleared so the loaded clip is the only one on the
        // SpriteAnimation.
        _effectAnim.Stop();
        _effectAnim.Clear();
        _effectAnim.AddClip(_anmiClip);
    }


    // 播放城市里线上挂机动画
    public void PlayEffectAnimation_bw(Transform player)
    {
        cityPlayer = player;
        _effectAnim = this.gameObject.GetComponent<SpriteAnimation>();
        LoadAnimationClip();

        // Skips restarting when already playing, so repeated calls do not reset the animation.
        if (_effectAnim != null && !_effectAnim.isPlaying && _anmiClip !=null)
        {
            _effectAnim.Play (_anmiClip.name) ;
        }
    }


    // 关闭城市里线上挂机动画
    public void StopEffectAnimation_bw()
    {
        if (_effectAnim ==null)
        {
            return;
        }
        _effectAnim.Stop();
    }

	// Update is called once per frame
	void Update () 
    {
        if (_effectAnim == null)
        {
            return;
        }

        if (cityPlayer != null && _effectAnim.isPlaying)
        {
            _effectAnim.transform.position = cityPlayer.position;

            _render.depth = cityPlayer.GetComponent<SpriteRenderer>().depth - 1;
        }
	}
}
