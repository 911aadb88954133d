/*
 * Guide dialog that shows a step's text and, on click, hides itself and asks Game.GuideMgr for
 * that step's next pop-up.
 */
using UnityEngine;

public class GuideFirstDialog : MonoBehaviour {

    public UILabel IntroduceLbl;
    private GuidePopUp_bw _PopUpInfo;

	void Start () 
	{
	
	}

    void UIEndHandle()
    {

    }

    void UIFinalEndHandle()
    {

    }

    public void InitData(string info, GuidePopUp_bw pop)
    {
        IntroduceLbl.text = info;
        _PopUpInfo = pop;
    }

    void OnClick()
    {
        this.gameObject.SetActiveRecursively(false);
        // InitData must run first, since the click reads the step it stored.
        Game.GuideMgr.PopUp(_PopUpInfo.NextPopUp);
    }
	
}
