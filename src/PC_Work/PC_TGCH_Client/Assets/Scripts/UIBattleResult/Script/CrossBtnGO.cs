/*
 * Pairs a button with an enabled flag and shows or hides the button depending on whether it lies
 * inside a hide area. A position counts as hidden when the parent's local position plus the
 * button's local position has x at or beyond hideArea.x and y at or below hideArea.y. For example,
 * with hideArea (100, -50), a summed position of (120, -80) hides the button and (80, -80) does
 * not.
 */
using UnityEngine;

[System.Serializable]
public class CrossBtnGO_bw
{
    public GameObject _Btn;
    public bool _Enable;

    public Vector3 GetPos_bw()
    {
        return _Btn.transform.position;
    }

    private bool Invalid_bw(ref Vector3 hideArea, ref Vector3 parentLocalPostion)
    {
        Vector3 localPos = _Btn.transform.localPosition;
        var pos = parentLocalPostion + localPos;
        return pos.x >= hideArea.x && pos.y <= hideArea.y;
    }

    public void OnTick_bw(ref Vector3 hideArea, Vector3 parentLocalPostion)
    {
        if (_Enable)
        {
            SetVisible_bw(ref hideArea, ref parentLocalPostion);
        }
    }

    public void SetSpecialBtn_bw()
    {
        if (_Enable)
        {
            _Btn.SetActive(true);
        }
        else
        {
            _Btn.SetActive(false);
        }
    }

    public bool SetContent_bw(float x, float y, ref Vector3 hideArea, ref Vector3 parentLocalPostion)
    {
        // Returns true only for enabled buttons; disabled ones are hidden and report false.
        if (_Enable)
        {
            SetVisible_bw(ref hideArea, ref parentLocalPostion);

            Transform tra = _Btn.transform;
            Vector3 pos = tra.localPosition;
            pos.x = x;
            pos.y = y;
            tra.localPosition = pos;
            return true;
        }
        else
        {
            _Btn.SetActive(false);
        }

        return false;
    }

    private void SetVisible_bw(ref Vector3 hideArea, ref Vector3 parentLocalPostion)
    {
        bool invalide = Invalid_bw(ref hideArea, ref parentLocalPostion);
        // The active state is only changed when it disagrees with the hide test.
        if (!_Btn.active)
        {
            if (!invalide)
            {
                _Btn.SetActive(true);
            }
        }
        else
        {
            if (invalide)
            {
                _Btn.SetActive(false);
            }
        }
    }
}
