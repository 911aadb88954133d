/*
 * Routes a gem action to the right page: each method turns the page slider to page 1
 * (GemsTopPanel_bw) or page 2 (ComposePageMgr_bw) if it is not already there, then forwards the
 * item to that page.
 */
using UnityEngine;


public class LoadGemStoneUI_bw : MonoBehaviour
{
	public UIPageSliderMgr_bw _PageMgr;

	public ComposePageMgr_bw _ComposePageMgr;

	public GemsTopPanel_bw _GemsTopPanel;

	public void SetGemLayIn_bw(ClientItem item)
	{
		// Before the page turns, an open info tips clone is moved under this object's parent and
		// deactivated.
		if (this._PageMgr.GetLastPage() != 1)
		{
			GameObject gameObject = GameObject.Find("InfoTipsPanel_bw(Clone)");
			if (gameObject != null)
			{
				gameObject.transform.parent = base.transform.parent;
				gameObject.gameObject.SetActiveRecursively(false);
			}
			this._PageMgr.SimulatorOnClickTurnPage(1);
		}
		if (this._GemsTopPanel != null)
		{
			this._GemsTopPanel.OnGemLayIn_bw(item);
		}
	}

	public void SetGemCompose_bw(ClientItem item)
	{
		if (this._PageMgr.GetLastPage() != 2)
		{
			GameObject gameObject = GameObject.Find("InfoTipsPanel_bw(Clone)");
			if (gameObject != null)
			{
				gameObject.transform.parent = base.transform.parent;
				gameObject.gameObject.SetActiveRecursively(false);
			}
			this._PageMgr.SimulatorOnClickTurnPage(2);
		}
		if (this._ComposePageMgr != null)
		{
			this._ComposePageMgr.GemCompose_bw(item);
		}
	}
}
