/*
 * On click, passes OptionID to the appGMDialog on Information, which sends it with the next GM
 * submission. Nothing happens while SettingBtn is unassigned.
 */
using UnityEngine;

public class SettingOptionControl : MonoBehaviour {

    public GameObject SettingBtn = null;
    public GameObject Information;
    
    public int OptionID = -1;

    private void OnClick()
    {
        if (SettingBtn != null)
        {
            appGMDialog info = Information.GetComponent<appGMDialog>();
            info.OnOptionChange(OptionID);
        }
    }
}
