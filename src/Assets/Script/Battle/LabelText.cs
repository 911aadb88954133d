/*
 * On Start, sets the text of the first UILabel found on this object or its children to the table
 * text for _TextId.
 */
using UnityEngine;

/// <summary>
/// 针对label的其他格式的显示
/// </summary>
public class LabelText : MonoBehaviour
{
    public int _TextId;

    void Start()
    {
        UILabel label = GetComponentInChildren<UILabel>();
        label.text = ExlDataMgr.GetText(_TextId);
    }
}
