/*
 * Lays out guide buttons in a row or a column and shows or hides each one. SimpleBtnGO_bw wraps
 * one button with its enable flag, size and spacing, and it can turn the button on or off
 * depending on whether its position falls in a hide area. SimpleBtnMgr_bw marks buttons enabled
 * when Game.GuideMgr reports them activated, or when OnGuideOpen names them. Reset_bw then stacks
 * the enabled buttons leftward or downward from the origin and deactivates the rest. Setting
 * _RefreshNow asks for one Reset_bw on the next OnEnable or Update, after which the flag is
 * cleared.
 */
using UnityEngine;
using System;

[Serializable]
public class SimpleBtnGO_bw
{
    /// <summary>
    /// Every method dereferences this reference, so it must be assigned for every list entry.
    /// </summary>
    public GameObject _Btn;
    public bool _Enable;
    /// <summary>
    /// Horizontal layout advances by _Size plus _Space per button; vertical layout advances by
    /// _Size only and uses _Space as a fixed offset.
    /// </summary>
    public float _Size;
    public float _Space;

    public Vector3 GetPos_bw()
    {
        return _Btn.transform.position;
    }

    /// <summary>
    /// Adds the button's local position to the parent's local position and tests the sum against
    /// one corner. Example: hideArea (100, -50), parent (80, 0) and local (30, -60) give (110,
    /// -60), so the button is invalid because it is at or right of x 100 and at or below y -50.
    /// </summary>
    bool Invalid_bw(Vector3 hideArea, Vector3 parentLocalPostion)
    {
        Vector3 localPos = _Btn.transform.localPosition;
        Vector3 parentPos = parentLocalPostion + localPos;
        return parentPos.x >= hideArea.x && parentPos.y <= hideArea.y;
    }

    /// <summary>
    /// Only enabled buttons are re-checked; disabled buttons keep whatever active state they
    /// already have.
    /// </summary>
    public void OnTick_bw(Vector3 hideArea, Vector3 parentLocalPostion)
    {
        if (_Enable)
        {
            SetVisible_bw(hideArea, parentLocalPostion);
        }
    }

    /// <summary>
    /// Visibility is decided from the position before x and y are written, so the new position is
    /// only tested by a later OnTick_bw. Returns true when the button was placed, and false when it
    /// was disabled and deactivated.
    /// </summary>
    public bool SetContent_bw(float x, float y, Vector3 hideArea, Vector3 parentLocalPostion)
    {
        if (_Enable)
        {
            SetVisible_bw(hideArea, parentLocalPostion);
            Transform tf = _Btn.transform;
            Vector3 localPos = tf.localPosition;
            localPos.x = x;
            localPos.y = y;
            tf.localPosition = localPos;
            return true;
        }
        else
        {
            _Btn.SetActiveRecursively(false);
            return false;
        }
    }

    /// <summary>
    /// Calls SetActiveRecursively only when the state actually changes, so an already visible,
    /// valid button is not reactivated every tick.
    /// </summary>
    void SetVisible_bw(Vector3 hideArea, Vector3 parentLocalPostion)
    {
        bool invalid = Invalid_bw(hideArea, parentLocalPostion);
        if (!_Btn.active)
        {
            if (!invalid)
            {
                _Btn.SetActiveRecursively(true);
            }
        }
        else
        {
            if (invalid)
            {
                _Btn.SetActiveRecursively(false);
            }
        }
    }
}

public class SimpleBtnMgr_bw : MonoBehaviour
{
    /// <summary>
    /// Picks the axis that Reset_bw stacks along; any value other than the horizontal one takes the
    /// vertical branch.
    /// </summary>
    public enum Direction : int
    {
        CrossBtn_E_Horizonta,
        CrossBtn_E_Vertical,
    }
    public SimpleBtnGO_bw[] _BtnList;
    public Direction dir;
    /// <summary>
    /// A one-shot request, consumed and reset by OnEnable or Update.
    /// </summary>
    public bool _RefreshNow;

    void OnEnable()
    {
        // Only switches flags on; a button the guide no longer reports keeps any _Enable it
        // already had.
        foreach (SimpleBtnGO_bw btn in _BtnList)
        {
            if (Game.GuideMgr.CheckBtnActived_bw(btn._Btn.name))
            {
                btn._Enable = true;
            }
        }

        if (_RefreshNow)
        {
            Reset_bw();
            _RefreshNow = false;
        }
    }

    /// <summary>
    /// Polling the flag lets other code or the inspector request a relayout that happens on the
    /// next frame.
    /// </summary>
    void Update()
    {
        if (_RefreshNow)
        {
            Reset_bw();
            _RefreshNow = false;
        }
    }

    /// <summary>
    /// Enables the first button whose GameObject name matches and relays the whole list out. If no
    /// name matches, nothing changes and no reset runs.
    /// </summary>
    public void OnGuideOpen(string strBtn)
    {
        foreach (SimpleBtnGO_bw btn in _BtnList)
        {
            if (btn._Btn.name == strBtn)
            {
                btn._Enable = true;
                Reset_bw();
                return;
            }
        }
        return;
    }

    public void Reset_bw()
    {
        // Each enabled button is placed with x = -length - _Size. Example: two buttons of size 60
        // and space 10 land at x -60 and x -130, and length ends at 140.
        if (dir == Direction.CrossBtn_E_Horizonta)
        {
            float length = 0f;
            for (int i = 0; i < _BtnList.Length; i++)
            {
                SimpleBtnGO_bw simpleBtnGO = _BtnList[i];
                if (simpleBtnGO._Enable)
                {
                    if (!simpleBtnGO._Btn.active)
                        simpleBtnGO._Btn.SetActiveRecursively(true);

                    // These two named buttons are activated but keep their own position and take
                    // no space in the row.
                    if (simpleBtnGO._Btn.name != "HelperBtn" && simpleBtnGO._Btn.name != "BillBoard")
                    {
                        Transform tf = simpleBtnGO._Btn.transform;
                        Vector3 localPos = tf.localPosition;
                        localPos.x = -length - simpleBtnGO._Size;
                        tf.localPosition = localPos;
                        length += simpleBtnGO._Size + simpleBtnGO._Space;
                    }
                }
                else
                {
                    // Disabled buttons are deactivated only if currently active.
                    if (simpleBtnGO._Btn.active)
                        simpleBtnGO._Btn.SetActiveRecursively(false);
                }
            }
        }
        else
        {
            float length = 0f;
            for (int i = 0; i < _BtnList.Length; i++)
            {
                SimpleBtnGO_bw simpleBtnGO = _BtnList[i];
                // "ActiveBtn" is always shown in vertical mode, even when not enabled.
                if (simpleBtnGO._Enable || simpleBtnGO._Btn.name == "ActiveBtn")
                {
                    if (!simpleBtnGO._Btn.active)
                    {
                        simpleBtnGO._Btn.SetActiveRecursively(true);
                    }
                    Transform tf = simpleBtnGO._Btn.transform;
                    Vector3 localPos = tf.localPosition;
                    // The y value is the button's centre. Example: sizes 40 and space 5 give y -25
                    // and then -65, because length grows by _Size only, so _Space shifts every
                    // button equally instead of adding a gap.
                    localPos.y = -length - simpleBtnGO._Size / 2.0f - simpleBtnGO._Space;
                    tf.localPosition = localPos;
                    length += simpleBtnGO._Size;
                }
                else
                {
                    if (simpleBtnGO._Btn.active)
                    {
                        simpleBtnGO._Btn.SetActiveRecursively(false);
                    }
                }
            }
        }
    }
}
