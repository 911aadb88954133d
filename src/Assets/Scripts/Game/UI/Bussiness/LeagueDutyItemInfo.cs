/*
 * One clickable duty row. It hides its highlight at start; on click it shows the highlight and
 * reports the index set by InitData to the LeagueDutyList on its grandparent.
 */
using UnityEngine;

public class LeagueDutyItemInfo : MonoBehaviour
{
    public UISlicedSprite m_BackGround;

    private int m_Index;
	// Use this for initialization
	void Start () 
    {
        this.m_BackGround.gameObject.SetActiveRecursively(false);
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    private void OnClick()
    {
        this.m_BackGround.gameObject.SetActiveRecursively(true);
        // Needs a LeagueDutyList on the grandparent object, or GetComponent returns null and the
        // call throws.
        this.transform.parent.parent.gameObject.GetComponent<LeagueDutyList>().OnDutySelect(this.m_Index);
    }

    public void InitData(int Id)
    {
        this.m_Index = Id;
    }
}
