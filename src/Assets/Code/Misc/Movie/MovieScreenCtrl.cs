/*
 * Drives a full-screen sprite overlay that fades between opaque and transparent over mTime seconds
 * and fires a callback at a set moment. MovieScreenPlay sets the starting alpha, resets the timers
 * and unpauses Update. Update then counts mCurrTime down, applies the alpha each frame, and pauses
 * itself when the timer runs out. For FadeIn the callback fires when the timer expires; for
 * FadeOut it fires once after mDelay seconds, while the fade is still running.
 */
using UnityEngine;

public class MovieScreenCtrl : MonoBehaviour 
{
    public delegate void MovieCloseOrOpenCallback();
    public enum MovieScreenPlayType
    {
        FadeIn,
        FadeOut,
    }

    public UISprite mMidd = null;

    public float mTime = 5.0f;
    public float mDelay = 2.5f;

    private float mCurrTime = 0.0f;
    private float mCurrDelay = 0.0f;
    private float mSpeed = 0.0f;
    private bool mStop = true;
    private bool mCallbackOver = false;
    private MovieScreenPlayType mMovieScreenPlayType = MovieScreenPlayType.FadeIn;
    private MovieCloseOrOpenCallback mCallback;

    /// <summary>
    /// Applied as localScale in Start, so the overlay covers a 2000 by 720 area in its parent's
    /// units.
    /// </summary>
    int mX = 2000;
    int mY = 720;

    void Start()
    {
        mMidd.transform.localPosition =  Vector3.zero;
        mMidd.transform.localScale = new Vector3(mX, mY, 1);
    }

    void Update ()
    {
        if(mStop)
        {
            return;
        }

        if (mCurrTime > 0)
        {
            mCurrTime -= Time.deltaTime;
        }
        else
        {
            if(mMovieScreenPlayType == MovieScreenPlayType.FadeIn)
            {
                if (mCallback != null)
                {
                    mCallback();
                }
            }

            mStop = true;
        }

        if (mMovieScreenPlayType == MovieScreenPlayType.FadeOut)
        {
            if (mCurrDelay > 0)
            {
                mCurrDelay -= Time.deltaTime;
            }
            else
            {
                if (!mCallbackOver)
                {
                    if (mCallback != null)
                    {
                        mCallback();
                    }

                    mCallbackOver = true;
                }
            }
        }

        if (mMovieScreenPlayType == MovieScreenPlayType.FadeOut)
        {
            FadeOut();
        }
        else if (mMovieScreenPlayType == MovieScreenPlayType.FadeIn)
        {
            FadeIn();
        }
    }

    void FadeOut()
    {
        if (mMidd != null)
        {
            Color c = mMidd.color;

            // mCurrTime runs from mTime down to zero, so alpha falls from 1 to 0. With mTime 5 and
            // 2.5 seconds left, alpha is 0.5.
            float alpha = Mathf.Lerp(0, 1, mCurrTime / mTime);

            c.a = alpha;

            mMidd.color = c;
        }
    }

    void FadeIn()
    {
        if (mMidd != null)
        {
            Color c = mMidd.color;

            // The mirror of FadeOut: alpha rises from 0 to 1 as the timer runs out, covering the
            // scene just before the callback fires.
            float alpha = Mathf.Lerp(1, 0, mCurrTime / mTime);

            c.a = alpha;

            mMidd.color = c;
        }
    }

    public void MovieScreenPlay(MovieScreenPlayType movieScreenPlayType, MovieCloseOrOpenCallback callback)
    {
        if(movieScreenPlayType == MovieScreenPlayType.FadeOut)
        {
            Color c = mMidd.color;

            c.a = 1f;

            mMidd.color = c;
        }
        else if(movieScreenPlayType == MovieScreenPlayType.FadeIn)
        {
            Color c = mMidd.color;

            c.a = 0f;

            mMidd.color = c;
        }

        mMovieScreenPlayType = movieScreenPlayType;
        mCurrTime = mTime;
        mCallback = callback;
        mCurrDelay = mDelay;
        // Clearing this re-arms the one-shot FadeOut callback, so the same controller can be
        // played again.
        mCallbackOver = false;
        mStop = false;
    }
}
