/*
 * Turns sprite animation events into side effects. An AudioClip carried by an event is played once
 * on this object's AudioSource. A ScreenShakeAsset is handed to the shake component on the
 * Camera2D object, which is then triggered. Each handler does nothing when its component or the
 * event's payload is missing.
 */
using UnityEngine;

public class MovieEventReceive : MonoBehaviour 
{
    private AudioSource mAudioSource = null;

    private BattleScreenShake_bw m_ScreenShake = null;

    void Start() 
    {
        mAudioSource = GetComponent<AudioSource>();

        m_ScreenShake = GameObject.Find("Camera2D").GetComponent<BattleScreenShake_bw>();
    }

    void AudioHandler(EasyMotion2D.SpriteAnimationEvent evt)
    {
        if (mAudioSource != null)
        {
            // The 'as' cast yields null for any other payload type, so events carrying other
            // references are ignored.
            AudioClip clip = evt.objectReferenceParameter as AudioClip;

            if (clip != null)
            {
                mAudioSource.PlayOneShot(clip);
            }
        }
    }

    void ScreenShakeHandler(EasyMotion2D.SpriteAnimationEvent evt)
    {
        if (m_ScreenShake != null)
        {
            ScreenShakeAsset asset = evt.objectReferenceParameter as ScreenShakeAsset;

            ScreenShake(asset);
        }
    }

    void ScreenShake(ScreenShakeAsset asset)
    {
        if (m_ScreenShake != null)
        {
            if (asset != null)
            {
                m_ScreenShake._res = asset;
                m_ScreenShake.Shake_bw();
            }
        }
    }
}
