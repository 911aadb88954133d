/*
 * Shows a revive prompt with the used and total counts. Clicking reports type 1 through the stored
 * callback, then destroys the prompt. isDisplay is set by Display_bw and cleared on teardown.
 */
using UnityEngine;

public class UIBattleMultipeReborn_bw : MonoBehaviour {
    public bool isDisplay = false;
    public UILabel _rebornText;
    private UIBattleMultipeReborn_bw.CallbackHandler _callbackHandler;

    public void DestroyAll_bw()
    {
        isDisplay = false;
        
        gameObject.SetActiveRecursively(false);
        GameObject.Destroy(gameObject);

        Debug.Log("---DestroyAll_bw..UIBattleMultipeReborn_bw");
    }
    public delegate void CallbackHandler(int type);
    public void CallbackHandler_bw(int type)
    {
        if (_callbackHandler != null)
        {
            _callbackHandler(type);
        }
    }
    void OnClick()
    { 
        CallbackHandler_bw(1);
        DestroyAll_bw();
    }
    public void Display_bw(int tcount, int count, UIBattleMultipeReborn_bw.CallbackHandler handle)
    {
        if (_rebornText != null)
        {
            // The localized prompt is followed by the count, so count 1 and tcount 3 give "(1/3)".
            _rebornText.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_7004)+"(" + count.ToString() + "/" + tcount.ToString()+")";
        }
      
        _callbackHandler = handle;
        gameObject.SetActiveRecursively(true);
        isDisplay = true;
    }

}
