/*
 * Animates a number label counting from m_FormNum up to a target, then calls a one-shot end
 * callback. Begin shows the object, resets the counter and stores the callback; Update adds
 * m_IntervalNum per frame once m_IntervalTime has passed and clamps at the target.
 */
using UnityEngine;

public class UIAddNumber : MonoBehaviour
{
    public delegate void PlayEndCallback();
    public UILabel m_NameLabel;
    public UILabel m_ValueLabel;

    public int m_FormNum;
    public int m_IntervalNum = 10;
    public float m_IntervalTime;

    private float m_BeginTime;
    private int m_currNumber;
    private int m_ToNumber;

    private bool m_Adding;

    private PlayEndCallback m_EndHandler;


    void Start()
    {
    }

    void Update()
    {

        if (m_Adding)
        {
            m_BeginTime += Time.deltaTime;
            // m_BeginTime is never reset during a count, so after the first interval the step is
            // added every frame; e.g. counting from 0 to 25 by 10 shows 10, 20, then 25.
            if (m_BeginTime > m_IntervalTime)
            {
                m_currNumber += m_IntervalNum;
            }

            if (m_currNumber >= m_ToNumber)
            {
                // A negative target is shown as 0.
                if (m_ToNumber<0)
                {
                    m_currNumber = 0;
                }
                else
                {
                    m_currNumber = m_ToNumber;
                }

                m_Adding = false;
            }
            
            SetNumber(m_currNumber);

           if (!m_Adding && m_EndHandler != null)
            {
                m_EndHandler();
                // Cleared so the callback runs once per Begin.
                m_EndHandler = null;
            }
        }
    }

    public void Begin(int num, PlayEndCallback endHandler)
    {
        // Visible = true activates the object and sets m_Adding; the callback is stored last and
        // is first checked in a later Update.
        Visible = true;
        m_ToNumber = num;
        m_currNumber = m_FormNum;
        m_Adding = true;
        m_BeginTime = 0f;
        SetName();
        SetNumber(m_currNumber);
        m_EndHandler = endHandler;
    }

    public void SetNumber(int num)
    {
        if (m_ValueLabel != null)
        {

            m_ValueLabel.text = num.ToString();
        } 
    }

    public void SetName()
    {
        if (m_NameLabel != null)
        {
            m_NameLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_2027);
        }
    }

    public bool Visible
    {
        get { return gameObject.active; }
        set 
        {
            m_Adding = value;
            gameObject.SetActiveRecursively(value); 
        }
    }
}
