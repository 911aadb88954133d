/*
 * On click, sends OnCompose_bw to the ComposePageMgr_bw on the parent object, if the parent has
 * one.
 */
using UnityEngine;

//合成按钮本身对应的脚本
public class ComposeBtn_bw : MonoBehaviour
{
    private void OnClick()
    {
        GameObject parent = this.gameObject.transform.parent.gameObject;
        ComposePageMgr_bw mgr = parent.GetComponent<ComposePageMgr_bw>();
        if (mgr != null)
        {
            mgr.SendMessage("OnCompose_bw",SendMessageOptions.DontRequireReceiver);
        }
    }
}
