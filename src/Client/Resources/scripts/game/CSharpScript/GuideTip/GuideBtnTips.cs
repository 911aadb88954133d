/*
 * Tip button that copies a named button's collider size and, when clicked after that button was
 * found, shows a system message with the unlock level.
 */
using UnityEngine;

public class GuideBtnTips : MonoBehaviour
{
    public int _openLevel = 0;
    private GameObject _targetBtn = null;
    private BoxCollider _Collider;
    private Transform _Trans;

    void Start()
    {

    }

    void OnClick()
    {
        if (_targetBtn == null)
        {
            return;
        }
        
        Game.ShowSystemText(GCGameText_bw.GC_Text_8000, _openLevel);
    }

    public void ShowGuideBtn(string target, int level)
    {
        _Collider = GetComponent<BoxCollider>();
        _Trans = transform;
        _openLevel = level;

        _targetBtn = GameObject.Find(target);
        if (_targetBtn == null)
        {
            return;
        }
        BoxCollider _objTmp = _targetBtn.GetComponent<BoxCollider>();
        if (_objTmp != null)
        {
            // The target's collider size times its local scale, e.g. 100 by 40 at scale 1.5 gives
            // 150 by 60.
            _Collider.size = Vector3.Scale(_objTmp.size, _targetBtn.transform.localScale);
        }
    }


}
