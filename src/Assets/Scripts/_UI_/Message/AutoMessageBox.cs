/*
 * Opens an info box through MessageBox.Create with the cancel button hidden. It then writes the
 * title into every child label named "Title" other than the message label.
 */
using UnityEngine;

/// <summary>
/// 信息框: 带标题和一个"确定"按钮, 点确定关闭并向回调对象发送 OnMessageBoxClickOK
/// </summary>
public class AutoMessageBox
{
    public const string PrefabPath = "PrefabN/UI/Tips/AutoMessageBox";

    public GameObject Show(string msg, string title, GameObject parent, GameObject callbackGO, float z = 0f)
    {
        GameObject box = MessageBox.Create(PrefabPath, msg, parent, callbackGO, null, null, false, z);
        // Passing true also finds labels on inactive children.
        UILabel[] labels = box.GetComponentsInChildren<UILabel>(true);
        UIMessageBoxController ctrl = box.GetComponent<UIMessageBoxController>();
        foreach (UILabel label in labels)
        {
            if (label != ctrl.m_LabelMessage && label.name == "Title")
            {
                label.text = title;
            }
        }
        return box;
    }
}
