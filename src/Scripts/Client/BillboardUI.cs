/*
 * Copies the billboard manager's current text into the label each time the panel is enabled, then
 * calls Game.NoBoardDisplay.
 */
using UnityEngine;
//告示内容
public class BillboardUI : MonoBehaviour
{
    public UILabel _text;
    void OnEnable() {
        SetText(Singleton<Game>.Instance.BillboardMgr.text);
        Game.NoBoardDisplay();
        return;
    }
    void OnDisable() {
        return;
    }
    //文本内容赋值
    public void SetText(string txt)
    {

        if (_text.text != txt)
        {
            _text.text = txt;
        }
    }


}
