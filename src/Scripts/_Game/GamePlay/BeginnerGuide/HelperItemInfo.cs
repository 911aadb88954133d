/*
 * Fills one helper row with a name, a progress line, reward text and a button. On click, it sends
 * OnSelectAssistant with the row's ID to the target object given to InitData.
 */
using UnityEngine;

public class HelperItemInfo : MonoBehaviour 
{
    public UILabel m_ActiveName;
  
    public UILabel m_Progress;
   
    public UILabel m_AddNum;
    public UIButtonText m_BtnText;

    public GameObject m_FinishBtn;

    /// <summary>
    /// Set by InitData and read only by OnButtonClick.
    /// </summary>
    private int m_ID;
    private GameObject m_Target;

    public HelperItemInfo()
    {

    }

	void Start () 
    {
	
	}
	
	void Update () 
    {
	
	}

    public void InitData(int ID, string name, int curNum, int maxNum, string addNum, string btnName, int canFind, GameObject target)
    {
        m_Target = target;
        m_ID = ID;
        m_ActiveName.text = name;

        // With both counts at zero, only the name is set; progress, reward text and button keep
        // their earlier state.
        if (curNum == 0 && maxNum == 0)
        {
            return;
        }

        m_AddNum.text = addNum;
        // Finished rows get green reward text. For example, curNum 3 and maxNum 5 give white text
        // and the localized prefix followed by 3/5.
        if (curNum == maxNum)
        {
            m_AddNum.color = new Color(0, 1, 0);
            m_Progress.text = string.Format("{0} {1:d}/{2:d}", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3403), curNum, maxNum);
        }
        else
        {
            m_AddNum.color = new Color(1, 1, 1);
            m_Progress.text = string.Format("{0} {1:d}/{2:d}", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3402), curNum, maxNum);
        }

        // With no button name and canFind > 0, the button gets a localized label and a 120x50
        // sprite scale, then returns. Otherwise the button is disabled, scaled to 140x70 and given
        // the empty label.
        if (btnName == string.Empty)
        {
            if (canFind > 0)
            {
                m_BtnText.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3408));
                Vector3 v = Vector3.zero;
                v.x = 120;
                v.y = 50;
                v.z = 1;
                m_FinishBtn.GetComponentInChildren<UISprite>().transform.localScale = v;
                return;
            }
            else
            {
                m_FinishBtn.GetComponent<UIImageButton>().enable = false;
                Vector3 v = Vector3.zero;
                v.x = 140;
                v.y = 70;
                v.z = 1;
                m_FinishBtn.GetComponentInChildren<UISprite>().transform.localScale = v;
            }
        }
        m_BtnText.SetText(btnName);
    }

    void OnButtonClick()
    {
        if (m_Target == null)
        {
            return;
        }

        // DontRequireReceiver keeps the call silent if the target has no OnSelectAssistant
        // handler.
        m_Target.SendMessage("OnSelectAssistant", m_ID,SendMessageOptions.DontRequireReceiver);
    }
}
