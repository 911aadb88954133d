/*
 * Scrolls this object each frame by speed times deltaTime and recycles its children as an endless
 * strip: when the front child of m_ChildList leaves the camera view in the scroll direction, it
 * moves 960 units past the last child and rotates to the end of the list. Start must find the
 * object named Camera2D first, or recycling is skipped. Only X speed triggers recycling, and Y
 * speed just moves the parent.
 */
using UnityEngine;

public class ScrollRun_bw : MonoBehaviour {

    public float m_ScrollSpeedX = 1;
    public float m_ScrollSpeedY = 1;
    public Transform[] m_ChildList;

    private Transform m_Transform;
    private EasyMotion2D.Camera2D _camera2D;
	// Use this for initialization
	void Start () 
    {
        m_Transform = transform;
        _camera2D = GameObject.Find("Camera2D").GetComponent<EasyMotion2D.Camera2D>();
	}

    void UpdateChildPos()
    {
        if (m_ChildList != null && m_ChildList.Length > 0 && _camera2D != null && m_ScrollSpeedX != 0)
        {
            bool Run = false;
            Transform temp = m_ChildList[0];
            if ( temp != null )
            {
                if (m_ScrollSpeedX > 0)
                {
                    // With positive speed, the front child is recycled once its x passes the
                    // camera's right edge, which is camera x plus half the screen width.
                    if ( temp.position.x > _camera2D.screenWidth / 2 + _camera2D.transform.position.x)
                    {
                        Run = true;
                    }
                }
                else
                {
                    // With negative speed, it waits until x + 960 lies left of the camera's left
                    // edge.
                    if (temp.position.x + 960 < _camera2D.transform.position.x - _camera2D.screenWidth / 2)
                    {
                        Run = true;
                    }
                }

                if ( Run )
                {
                    // Shifts every entry one slot toward the front, so the saved front child can
                    // fill the freed last slot.
                    for (int i = 0; i < m_ChildList.Length - 1; ++i )
                    {
                        m_ChildList[i] = m_ChildList[i + 1];
                    }
                    if (m_ChildList[m_ChildList.Length - 1] != null)
                    {
                        Vector3 pos = m_ChildList[m_ChildList.Length - 1].position;
                        if (m_ScrollSpeedX < 0)
                        {
                            // It goes 960 to the right of the current last child for leftward
                            // scrolling, or 960 to its left otherwise.
                            pos.x += 960;
                        }
                        else
                        {
                            pos.x -= 960;
                        }
                        temp.position = pos;
                        m_ChildList[m_ChildList.Length - 1] = temp;
                    }
                }
            }
        }
    }

	// Update is called once per frame
	void Update () 
    {
        float deltaTime = Time.deltaTime;
        m_Transform.Translate(deltaTime * m_ScrollSpeedX, deltaTime * m_ScrollSpeedY, 0);
        UpdateChildPos();
	}
}
