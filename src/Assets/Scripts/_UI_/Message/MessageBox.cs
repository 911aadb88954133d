/*
 * Builds confirm boxes under a parent object. Every Show overload funnels into Create, which
 * instantiates the prefab, or assembles a minimal substitute when none loads. Create then hands
 * the text, the callback object and the OK/cancel delegates to the box's UIMessageBoxController.
 * AutoMessageBox reuses Create with its own prefab.
 */
using UnityEngine;

/// <summary>
/// 确认框: 在父节点下弹出一个带"确定/取消"的提示框, 点确定调用 OnOK, 点取消调用 OnCancel,
/// 同时向回调对象发送 OnMessageBoxClickOK / OnMessageBoxClickCancel (由 UIMessageBoxController 处理)
/// </summary>
public class MessageBox
{
    public delegate void OnOK();
    public delegate void OnCancel();

    public const string PrefabPath = "PrefabN/UI/Tips/MessageBox";

    public GameObject Show(string msg, GameObject parent)
    {
        return Create(PrefabPath, msg, parent, null, null, null, true, 0f);
    }

    public GameObject Show(string msg, GameObject parent, OnOK ok, OnCancel cancel = null, float z = 0f)
    {
        return Create(PrefabPath, msg, parent, null, ok, cancel, true, z);
    }

    public GameObject Show(string msg, GameObject parent, GameObject callbackGO, float z = 0f)
    {
        return Create(PrefabPath, msg, parent, callbackGO, null, null, true, z);
    }

    /// <summary>
    /// 只有"确定"按钮的提示框
    /// </summary>
    public GameObject ShowSingleBtn(string msg, GameObject parent, OnOK ok = null, float z = 0f)
    {
        return Create(PrefabPath, msg, parent, null, ok, null, false, z);
    }

    /// <summary>
    /// 实例化提示框预设(没有预设时按同样的结构搭一个), 填入文字和回调; z 非0时放到该深度
    /// </summary>
    public static GameObject Create(string prefabPath, string msg, GameObject parent, GameObject callbackGO,
        OnOK ok, OnCancel cancel, bool canCancel, float z)
    {
        GameObject prefab = Resources.Load(prefabPath) as GameObject;
        GameObject box = prefab != null ? NGUITools.AddChild(parent, prefab) : Build(parent, prefabPath);

        UIMessageBoxController ctrl = box.GetComponent<UIMessageBoxController>();
        ctrl.Message = msg;
        ctrl.CallbackGO = callbackGO;
        ctrl.mOnOK = ok;
        ctrl.mOnCancel = cancel;
        if (!canCancel && ctrl.m_CancelBtn != null)
        {
            // With canCancel false, the cancel button and its children are deactivated, leaving
            // only OK.
            ctrl.m_CancelBtn.gameObject.SetActiveRecursively(false);
        }

        // A z of zero keeps the prefab's own depth; any other value replaces only the local z.
        if (z != 0f)
        {
            Vector3 pos = box.transform.localPosition;
            pos.z = z;
            box.transform.localPosition = pos;
        }
        return box;
    }

    static GameObject Build(GameObject parent, string prefabPath)
    {
        GameObject box = NGUITools.AddChild(parent);
        // For "PrefabN/UI/Tips/MessageBox" this gives "MessageBox(Clone)", the name an
        // instantiated prefab would carry.
        box.name = prefabPath.Substring(prefabPath.LastIndexOf('/') + 1) + "(Clone)";
        UIMessageBoxController ctrl = box.AddComponent<UIMessageBoxController>();
        ctrl.m_LabelMessage = NGUITools.AddWidget<UILabel>(box);
        // Each button's UIButtonMessage sends OnClickOK or OnClickCancel to the box itself, where
        // the controller added above receives it.
        ctrl.m_OkBtn = AddButton(box, "OkBtn", "OnClickOK");
        ctrl.m_CancelBtn = AddButton(box, "CancelBtn", "OnClickCancel");
        return box;
    }

    static UIImageButton AddButton(GameObject box, string name, string function)
    {
        GameObject btn = NGUITools.AddChild(box);
        btn.name = name;
        UIButtonMessage msg = btn.AddComponent<UIButtonMessage>();
        msg.target = box;
        msg.functionName = function;
        return btn.AddComponent<UIImageButton>();
    }
}
