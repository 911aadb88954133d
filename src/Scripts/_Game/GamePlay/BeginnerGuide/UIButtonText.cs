/*
 * Sets a button's caption. When no label is assigned it looks up the first child UILabel, and it
 * does nothing if none is found.
 */
using UnityEngine;

/// <summary>
/// 带文字的按钮: 按钮上的文字由 SetText 设置
/// </summary>
public class UIButtonText : MonoBehaviour
{
    public UILabel lable;   //按钮文字

    public void SetText(string text)
    {
        if (lable == null)
        {
            lable = GetComponentInChildren<UILabel>();
        }
        if (lable != null)
        {
            lable.text = text;
        }
    }
}
