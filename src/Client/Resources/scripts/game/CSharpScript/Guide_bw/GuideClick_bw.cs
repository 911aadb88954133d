/*
 * Guide overlay placed over the UI element the current guide step points at: it sizes its collider
 * to that element, forwards press, select, drop, drag and hover to it, and on click runs the
 * element's action and asks Game.GuideMgr for the next step. Steps open through Open_bw,
 * OpenPVPMainUI_bw or OpenGameHallBG_bw, which set the _Target and _PopUp that input and
 * LateUpdate rely on. For texture and NPC steps LateUpdate follows the target and builds a copy of
 * it. QuestGuideBtn steps advance on an NPC collision or battle map activation instead of a click.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuideClick_bw : MonoBehaviour
{
    /// <summary>
    /// Copy of _Target built by LateUpdate; this object's children are removed through NGUITools at
    /// each click or newly opened step.
    /// </summary>
    private GameObject newGO = null;
    public GameObject SkipBtn;
    public GameObject _BattleMap;
    public GuideIcon_bw _GuideIcon;
    public OnlyDestroyWhenTouchSelf_bw _ToolTips;
    public Camera _GameHallCamera;
    public Camera _NGUICamera;

    public GuidePopUp_bw _PopUp;
    private Transform _Trans;
    private GameObject _Target;
    private BoxCollider _Collider;
    /// <summary>
    /// Progress of the target copy in LateUpdate: NONE builds it, INIT trims it, COMPARE leaves it
    /// alone; Open_bw resets it to NONE.
    /// </summary>
    private GuideClickStateEnum _GuideBtnState;

    void OnDestroy()
    {
        if (_BattleMap != null)
        {
            BattleUIMain_bw _battleUI = _BattleMap.GetComponent<BattleUIMain_bw>();
        }

        GameCityMgr_bw _GameCityInstance = GameCityMgr_bw.Instance;
        if (_GameCityInstance != null)
        {
            _GameCityInstance.CollisionNPC -= OnReachNPC_bw;
        }
    }

    /// <summary>
    /// Input on the overlay reaches the real target this way; with no target the event is dropped.
    /// </summary>
    void OnPress(object obj)
    {
        if (_Target != null)
        {
            _Target.SendMessage("OnPress", obj, SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnSelect(object obj)
    {
        if (_Target != null)
        {
            _Target.SendMessage("OnSelect", obj, SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnDrop(object obj)
    {
        if (_Target != null)
        {
            _Target.SendMessage("OnDrop", obj, SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnDrag(object obj)
    {
        if (_Target != null)
        {
            _Target.SendMessage("OnDrag", obj, SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnHover(object obj)
    {
        if (_Target != null)
        {
            _Target.SendMessage("OnHover", obj, SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnClick()
    {
        if (newGO != null)
        {
            NGUITools.RemoveChildImmediate(this.gameObject.transform);
        }
        newGO = null;
        switch (_PopUp.Type)
        {
            case Enum_GuidePopUp_Type.PopUp_Type_Texture:
                {
                    // Texture steps pass the target itself as the click argument, then fall
                    // through to the shared follow-up below.
                    _Target.SendMessage("OnClick", _Target, SendMessageOptions.DontRequireReceiver);
                }
                break;
            case Enum_GuidePopUp_Type.PopUp_Type_NPC:
                {
                    // NPC steps send the click and return at once, leaving tooltips, the block and
                    // the guide step as they are.
                    _Target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                    return;
                }
            case Enum_GuidePopUp_Type.PopUp_Type_PVP:
                {
                    // PVP steps call the opener matching the window name; any other name sends
                    // nothing.
                    if (_PopUp.WindowName == "PvpAsyncPage")
                    {
                        _Target.SendMessage("OpenPvpAsync", SendMessageOptions.DontRequireReceiver);
                    }
                    else if (_PopUp.WindowName == "PvpPage")
                    {
                        _Target.SendMessage("OpenPvpHall", SendMessageOptions.DontRequireReceiver);
                    }
                }
                break;
        }
        if (_ToolTips != null)
        {
            _ToolTips.enabled = true;
        }

        // The block stays up only when the step's ShowBlock is 1.
        if (_PopUp.ShowBlock != 1)
        {
           _GuideIcon.HideBlock();
        }
        
        // QuestGuideBtn steps do not advance on click; OnBattleMapActive_bw or OnReachNPC_bw moves
        // them on.
        if (_PopUp.WindowName != "QuestGuideBtn")
        {
            _GuideIcon.HideArrow_bw();
            PopUp_bw(_PopUp.NextPopUp);
        }
    }

    void OnBattleMapActive_bw()
    {
        if (_PopUp.WindowName == "QuestGuideBtn")
        {
            _GuideIcon.gameObject.SetActiveRecursively(false);
            PopUp_bw(_PopUp.NextPopUp);
        }
    }

    void OnReachNPC_bw()
    {
        // The null check covers the time after OnGuideSectionOver_bw clears _PopUp while the NPC
        // subscription is still held.
        if (_PopUp != null && _PopUp.WindowName == "QuestGuideBtn")
        {          
            _GuideIcon.HideArrow_bw();
            PopUp_bw(_PopUp.NextPopUp);
        }
    }

    public void OnGuideSectionOver_bw()
    {
        _GuideIcon.gameObject.SetActiveRecursively(false);
        this.gameObject.SetActiveRecursively(false);
        _PopUp = null;
        if (SkipBtn != null)
        {
            SkipBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Targets the object named PVPMain with a fixed 400 by 300 collider and places the overlay by
    /// window name; nothing changes if that object is not found.
    /// </summary>
    public void OpenPVPMainUI_bw(GuidePopUp_bw pop)
    {
        _Target = GameObject.Find("PVPMain");
        if (_Target != null)
        {
            _PopUp = pop;
            this.gameObject.SetActiveRecursively(true);
            _Collider.size = new Vector3(400.0f, 300.0f, 0.0f);
            if (_PopUp.WindowName == "PvpAsyncPage")
            {
                _Trans.localPosition = new Vector3(-240.0f, 160.0f, 0.0f);
            }
            else if (_PopUp.WindowName == "PvpPage")
            {
                _Trans.localPosition = new Vector3(250.0f, -160.0f, 0.0f);
            }
            _GuideIcon.Open_bw(pop, _Trans);
        }
    }

    /// <summary>
    /// Centres the overlay on a hall button: x gets half the width added and y half the height
    /// taken off, so x -50, y 20, width 100, height 40 gives offset 0, 0; the point then goes to
    /// screen space through the hall camera and back out through the NGUI camera.
    /// </summary>
    public void OpenGameHallBG_bw(GuidePopUp_bw pop, CityHallBtn_bw btn)
    {
        _Target = btn._Tar;        
        _PopUp = pop;
        this.gameObject.SetActiveRecursively(true);
        _Collider.size = new Vector3(btn._BtnCollider.width, btn._BtnCollider.height, 0.0f);
        Vector3 _tmpPos = _Target.transform.localPosition;
        _tmpPos.x += btn._BtnCollider.x + btn._BtnCollider.width * 0.5f;
        _tmpPos.y += btn._BtnCollider.y - btn._BtnCollider.height * 0.5f;
        Vector3 _screenPos = _GameHallCamera.WorldToScreenPoint(_tmpPos);
        Vector3 _nguiPos = _NGUICamera.ScreenToWorldPoint(_screenPos);
        _Trans.position = _nguiPos;
        // Local z is zeroed after the conversion so only x and y come from the camera mapping.
        _tmpPos = _Trans.localPosition;
        _tmpPos.z = 0.0f;
        _Trans.localPosition = _tmpPos;
        _GuideIcon.Open_bw(pop, _Trans);
    }
    
    /// <summary>
    /// Finds the target by the step's window name; if none exists the call does nothing and the
    /// previous step stays in place.
    /// </summary>
    public void Open_bw(GuidePopUp_bw pop)
    {
        _Target = GameObject.Find(pop.WindowName);
        if (_Target != null)
        {
            if (newGO != null)
            {
                NGUITools.RemoveChildImmediate(this.gameObject.transform);
            }
            newGO = null;
            // Resetting to NONE makes LateUpdate build a fresh copy of the new target.
            _GuideBtnState = GuideClickStateEnum.GUIDECLICK_STATE_NONE;
            _PopUp = pop;
            this.gameObject.SetActiveRecursively(true);
            BoxCollider _objTmp = _Target.GetComponent<BoxCollider>();
            if (_objTmp != null)
            {
                // Collider size times the target's local scale, e.g. 100 by 40 at scale 1.2 gives
                // 120 by 48; a target without a collider leaves the previous size.
                _Collider.size = Vector3.Scale(_objTmp.size, _Target.transform.localScale);
            }
            _GuideIcon.Open_bw(pop, _Target.transform);
            if (_ToolTips != null)
            {
                // Tooltips stay off while the step is open and come back on its click.
                _ToolTips.enabled = false;
            }

            // The skip button appears only when the guide manager allows skipping and no guide
            // dialog is showing; OnSkipClick passes -1 to PopUp.
            if (SkipBtn != null && Game.GuideMgr.SkipPopUp > 0 && !Game.GuideMgr.ShowGuideDialog)
            {
                SkipBtn.SetActive(true);
            }
        }
    }
    
    public void OnSkipClick()
    {
        Game.GuideMgr.PopUp(-1);
    }

    void PopUp_bw(int nextPopUp)
    {
        Game.GuideMgr.PopUp(nextPopUp);
    }

    void LateUpdate()
    {
        // Only texture and NPC steps follow and copy the target; other types keep the position
        // their open call set.
        if (_PopUp.Type == Enum_GuidePopUp_Type.PopUp_Type_Texture || _PopUp.Type == Enum_GuidePopUp_Type.PopUp_Type_NPC)
        {
            if (_Target == null)
            {
                return;
            }
            // Copies the target's world position, then overrides local z only, so the overlay
            // tracks the target in x and y at a fixed depth.
            Vector3 P = _Target.transform.position;
            _Trans.position = P;
            P = _Trans.localPosition;
            P.z = -560;
            _Trans.localPosition = P;
            switch (_GuideBtnState)
            {
                case GuideClickStateEnum.GUIDECLICK_STATE_NONE:
                    {
                        // The copy is a child clone of the target at the overlay's origin; its
                        // collider is turned off so clicks land on the overlay, and its image
                        // button is kept enabled.
                        newGO = NGUITools.AddChild(this.gameObject, _Target) as GameObject;
                        newGO.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);

                        BoxCollider _objTmp = newGO.GetComponent<BoxCollider>();
                        if (_objTmp != null)
                        {
                            _objTmp.enabled = false;
                        }
                        UIImageButton _objTmp2 = newGO.GetComponent<UIImageButton>();
                        if (_objTmp2 != null)
                        {
                            _objTmp2.enable = true;
                        }

                        _GuideBtnState = GuideClickStateEnum.GUIDECLICK_STATE_INIT;
                    }
                    break;
                case GuideClickStateEnum.GUIDECLICK_STATE_INIT:
                    {
                        // Hides each child of the copy whose name matches no active object under
                        // the real target, so the copy shows the same parts as the original;
                        // matching is by name only.
                        Transform[] trans1 = newGO.GetComponentsInChildren<Transform>();
                        Transform[] trans2 = _Target.GetComponentsInChildren<Transform>();
                        List<string> _compareList = new List<string>();
                        foreach (Transform t in trans2)
                        {
                            if (t.gameObject.activeSelf)
                            {
                                _compareList.Add(t.gameObject.name);
                            }                            
                        }
                        foreach (Transform t in trans1)
                        {
                            if ((t.gameObject != newGO) && !_compareList.Contains(t.gameObject.name))
                            {
                                t.gameObject.SetActive(false);
                            }
                        }
                        _GuideBtnState = GuideClickStateEnum.GUIDECLICK_STATE_COMPARE;
                    }
                    break;
            }
        }
    }

    void Awake()
    {
        // Caches the collider and transform the open methods use, and subscribes to NPC collisions
        // when the city manager exists; OnDestroy removes that subscription.
        _Collider = GetComponent<BoxCollider>();
        _Trans = this.transform;
        if (_BattleMap != null)
        {
            BattleUIMain_bw _battleUI = _BattleMap.GetComponent<BattleUIMain_bw>();
        }

        GameCityMgr_bw _GameCityInstance = GameCityMgr_bw.Instance;
        if (_GameCityInstance != null)
        {
            GameCityMgr_bw.Instance.CollisionNPC += OnReachNPC_bw;
        }
    }
}
