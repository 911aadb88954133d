/*
 * Pulses an EasyMotion2D sprite's scaleFactor between m_From and m_To at a constant rate: Start
 * caches the renderer, records its original scale and jumps to m_From, and Update moves the scale
 * each frame until it passes m_To, then either stops there or swaps the two ends and heads back.
 */
using UnityEngine;
using EasyMotion2D;

public class TweenScaleRander : MonoBehaviour
{
    public bool m_Start = true;
    public bool m_IsLoop = true;
    public float m_Time = 0.5f;
    public float m_To = 0.8f;
    public float m_From = 1.2f;

    /// <summary>
    /// Scale the renderer had before Start, restored whenever m_Start is false.
    /// </summary>
    private float _InitData;
    /// <summary>
    /// Scale units per second; positive shrinks, negative grows, and zero means a non-looping run
    /// has finished.
    /// </summary>
    private float _Speed;
    private EasyMotion2D.SpriteRenderer _TexRender;

    void Update()
    {
        if (_TexRender != null && _Speed != 0 && m_Start)
        {
            bool b = false;
            if (_Speed > 0)
            {
                _TexRender.scaleFactor -= _Speed * Time.deltaTime;
                if (_TexRender.scaleFactor < m_To)
                {
                    b = true;
                }
            }
            else
            {
                _TexRender.scaleFactor -= _Speed * Time.deltaTime;
                if (_TexRender.scaleFactor > m_To)
                {
                    b = true;
                }
            }
            if (!m_IsLoop && b)
            {
                _TexRender.scaleFactor = m_To;
                _Speed = 0;
            }
            // Looping swaps the public ends, so with From 1.2, To 0.8 and Time 0.5 the speed goes
            // from 0.8 to (0.8 - 1.2) / 0.5 = -0.8 and the scale climbs back.
            if (m_IsLoop && b)
            {
                _TexRender.scaleFactor = m_To;
                m_To = m_From;
                m_From = _TexRender.scaleFactor;
                _Speed = _Speed * -1;
                _Speed = (m_From - m_To) / m_Time;
            }
          
        }

        if (m_Start == false && _InitData != _TexRender.scaleFactor)
        {
            _TexRender.scaleFactor = _InitData;
        }
    }

    void Start()
    {
        if (_TexRender == null)
        {
            _TexRender = GetComponent<EasyMotion2D.SpriteRenderer>();
        }
        if (_TexRender != null)
        {
            _InitData = _TexRender.scaleFactor;
            _TexRender.scaleFactor = m_From;
        }

        _Speed = (m_From - m_To) / m_Time;
    }

   
}
