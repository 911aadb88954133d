/*
 * A click refreshes the main panel's money, hides the bless panel and shows the main panel again.
 */
using UnityEngine;

public class AngelBlessColse_bw : MonoBehaviour {

	public AngelBlessUI_bw		_BlessPanel;//炼金Equipment部分UI
	public AngelMainUI_bw		_MainPanel;//炼金UI

	void OnClick()
	{
		_MainPanel.RefreshMoney_bw();
		_BlessPanel.gameObject.SetActiveRecursively(false);
		_MainPanel.gameObject.SetActiveRecursively(true);
	}
}
