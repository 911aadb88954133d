/*
 * Shows a name/value pair in two labels. UpdateNameInfo_bw skips any label that is not assigned,
 * and SetVisible_bw toggles the whole object recursively.
 */
using UnityEngine;

public class UISetNameValue : MonoBehaviour {

    public UILabel m_LabelValue;
    public UILabel m_LabelName;

   public bool SetVisible_bw
    {
        set {	gameObject.SetActiveRecursively(value); 	}
       
        get { return gameObject.active; }
    }

    public void UpdateNameInfo_bw(string sname, string svalue)
    {
        if (m_LabelName != null)
        {
            m_LabelName.text = sname;
        }
        if (m_LabelValue != null)
        {
            m_LabelValue.text = svalue;
        }
    }
}
