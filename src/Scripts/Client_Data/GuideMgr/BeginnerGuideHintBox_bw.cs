/*
 * Loads the hint box prefab from Resources and adds it under the parent. It then hands the texts
 * to the box's UIBeginnerGuideHint_bw component and returns the new box to the caller.
 */
using UnityEngine;

/// <summary>
/// 新手引导提示框: 在父节点下弹出引导提示(标题、内容、图标或道具), 由 UIBeginnerGuideHint_bw 播放并按
/// linkBtn 依次点开相关按钮, 飞向 targetName 所指的按钮后自动关闭
/// </summary>
public class BeginnerGuideHintBox_bw
{
    public const string PrefabPath = "PrefabN/UI/BeginnerGuideHintBox_bw";

    public GameObject Show(string content, string title, string texName, string linkBtn, GameObject parent, GameObject callbackGO, string targetName)
    {
        // Forwards with an itemId of 0, so this overload always shows the texName icon.
        return Show(content, title, texName, linkBtn, 0, parent, callbackGO, targetName);
    }

    /// <summary>
    /// itemId > 0 时显示该道具, 否则显示图标 texName; 提示框自己走完流程, 不回调 callbackGO
    /// </summary>
    public GameObject Show(string content, string title, string texName, string linkBtn, int itemId, GameObject parent, GameObject callbackGO, string targetName)
    {
        GameObject prefab = Resources.Load(PrefabPath) as GameObject;
        GameObject box = NGUITools.AddChild(parent, prefab);
        // When no box is created, a warning is logged and null is returned, so callers must check
        // the result.
        if (box == null)
        {
            Debug.LogWarning("BeginnerGuideHintBox_bw: no prefab " + PrefabPath);
            return null;
        }
        UIBeginnerGuideHint_bw hint = box.GetComponent<UIBeginnerGuideHint_bw>();
        if (hint != null)
        {
            // A null linkBtn is passed on as an empty string.
            hint.PushInfoData_bw(title, content, texName, linkBtn ?? string.Empty, itemId, targetName);
        }
        return box;
    }
}
