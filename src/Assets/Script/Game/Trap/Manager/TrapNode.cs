/*
 * Trap entry holding an emitter id, a position and a validity flag, plus an emitter that is
 * created when first used.
 */
using UnityEngine;

public class TrapNode
{
    public int EmitterId;
    public float x;
    public float y;
    public bool Valid;
    private EmitterControl m_CEmitter;
    public EmitterControl CEmitter
    {
        get
        {
            // Init runs only on the first read; later reads return the same instance.
            if (m_CEmitter == null)
            {
                m_CEmitter = new EmitterControl();
                m_CEmitter.Init();
            }
            return m_CEmitter;
        }
    }
}
