/*
 * Drag-scrolls the parent transform vertically and keeps its local y between the starting y
 * (_LeftTopY) and a maximum worked out from the child count. NGUI press and drag events move the
 * target directly and build up momentum, and wheel input builds up in _Scroll. LateUpdate turns
 * _Scroll into momentum, spends the momentum while the list is not pressed, and can push the
 * content back inside the clipping panel. The bounds, drag plane and momentum set in OnPress are
 * read by OnDrag and LateUpdate, so each drag must begin with a press.
 */
using UnityEngine;

public class OnDragList_bw : IgnoreTimeScale
{
    public enum DragEffect
    {
        None,
        Momentum,
        MomentumAndSpring,
    }

    /// <summary>
    /// When set, content shorter than the clip window whose top edge sits below the clip centre is
    /// pinned to the top edge instead of getting the usual constraint.
    /// </summary>
    public bool _BackTop = false;
    public DragEffect    _DragEffect = DragEffect.MomentumAndSpring;
    public float         _MomentumAmount = 35f;
    public float         _LeftTopY;
    /// <summary>
    /// Largest allowed local y of the target; it is recomputed every frame so it follows children
    /// being added or removed.
    /// </summary>
    public float         _MaxY;
    public float         _ScrollWheelFactor;
    public float         _ItemHeight;
    public float         _ItemCount;
    /// <summary>
    /// Number of rows that fit in view; only items beyond this count add to the scroll range.
    /// </summary>
    public int           _Row;
    public Transform     _Target;
    public bool          _RestrictWithinPanel;

    float                _Scroll = 0f;
    /// <summary>
    /// Per-axis factor applied to drag offsets in the target's local space; it is also the
    /// direction vector that wheel input is turned into.
    /// </summary>
    public Vector3       _Scale = Vector3.one;
    Vector3              _Momentum = Vector3.zero;
    Bounds               _Bounds;
    Plane                _Plane;
    Vector3              _LastPos;
    UIPanel              _Panel;
    bool                 _Pressed = false;

    void Start()
    {
        // The scrolled content is this object's parent, and any _Target set in the Inspector is
        // replaced.
        _Target = transform.parent;
        // The starting local y becomes the lower clamp, so the list must be at its top position
        // when Start runs.
        _LeftTopY = _Target.localPosition.y;
        setMaxY();
    }

    /// <summary>
    /// Computes the scroll range from the grid on the target. For example, 10 children, _Row 4,
    /// cellHeight 50 and _LeftTopY 0 give _MaxY = 0 + 6 * 50 = 300. When the count is not above
    /// _Row, the range is zero. The target must carry a UIGrid.
    /// </summary>
    void setMaxY()
    {
        _ItemCount = _Target.GetChildCount();
        UIGrid uiGrid = _Target.GetComponent<UIGrid>();
        _ItemHeight = uiGrid.cellHeight;
        if (_ItemCount > _Row)
        {
            _MaxY = _LeftTopY + (_ItemCount - _Row) * _ItemHeight;
        }
        else
        {
            _MaxY = _LeftTopY;
        }
    }
    
    void LateUpdate()
    {
        setMaxY();
        float delta = UpdateRealTimeDelta();

        if (_Target == null)
        {
            return;
        }

        // A larger local y means the content has moved up, that is, scrolled further down the
        // list. These two clamps hard-stop the target at both ends every frame, before momentum is
        // applied.
        if (_Target.localPosition.y > _MaxY)
        {
            Vector3 pos = new Vector3(_Target.localPosition.x, _MaxY, _Target.localPosition.z);
            _Target.localPosition = pos;
        }
        if (_Target.localPosition.y < _LeftTopY)
        {
            Vector3 pos = new Vector3(_Target.localPosition.x, _LeftTopY, _Target.localPosition.z);
            _Target.localPosition = pos;
        }

        // While the list is held, the spring is turned off so it does not pull against the finger,
        // and any wheel amount is thrown away.
        if (_Pressed)
        {
            SpringPosition sp = _Target.GetComponent<SpringPosition>();

            if (sp != null)
            {
                sp.enabled = false;
            }
            _Scroll = 0f;
        }
        else
        {
            // Wheel input becomes momentum opposite to _Scroll: _Scroll = 2 with _Scale (0,1,0)
            // adds (0,-0.1,0). _Scroll then eases toward zero, so one wheel notch feeds in over
            // several frames.
            _Momentum += _Scale * (-_Scroll * 0.05f);
            _Scroll = NGUIMath.SpringLerp(_Scroll, 0f, 20f, delta);

            // Below this size the momentum is treated as spent, and the else branch clears any
            // wheel amount that is left.
            if (_Momentum.magnitude > 0.0001f)
            {
                if (_Panel == null) FindPanel();

                if (_Panel != null)
                {
                    // SpringDampen returns this frame's movement and decays _Momentum through the
                    // ref argument.
                    _Target.position += NGUIMath.SpringDampen(ref _Momentum, 9f, delta);

                    if (_RestrictWithinPanel && _Panel.clipping != UIDrawCall.Clipping.None)
                    {
                        _Bounds = NGUIMath.CalculateRelativeWidgetBounds(_Panel.cachedTransform, _Target);
                        bool constrainedToTop = false;
                        if (_BackTop)
                        {
                            // clipRange.w is the clip height and clipRange.y its centre, so this
                            // checks for content shorter than the window whose top is below the
                            // middle.
                            if (_Bounds.size.y < _Panel.clipRange.w)
                            {
                                if (_Bounds.max.y < _Panel.clipRange.y + _Panel.clipRange.w * 0.5f)
                                {
                                    if (!_Panel.ConstrainTargetToBounds1Top(_Target, ref _Bounds, false))
                                    {
                                        SpringPosition sp = _Target.GetComponent<SpringPosition>();
                                        if (sp != null)
                                        {
                                            sp.enabled = false;
                                        }
                                    }
                                    // Set even when the top constraint returns false, so the
                                    // general constraint below is skipped for this frame.
                                    constrainedToTop = true;
                                }
                            }
                        }

                        // With DragEffect.None the constraint snaps at once instead of springing.
                        // When it returns false, any spring is stopped.
                        if (!constrainedToTop && !_Panel.ConstrainTargetToBounds(_Target, ref _Bounds, _DragEffect == DragEffect.None))
                        {
                            SpringPosition sp = _Target.GetComponent<SpringPosition>();
                            if (sp != null)
                            {
                                sp.enabled = false;
                            }
                        }
                    }
                }
            }
            else
            {
                _Scroll = 0f;
            }
        }
    }

    /// <summary>
    /// When the target has no panel above it, restriction is switched off. Later code reads _Panel
    /// only when _RestrictWithinPanel is true, so this keeps those reads from using a null panel.
    /// </summary>
    void FindPanel() {
        _Panel = (_Target != null) ? UIPanel.Find(_Target.transform, false) : null;
        if (_Panel == null)
        {
            _RestrictWithinPanel = false;
        }
    }

    /// <summary>
    /// On press, this clears momentum and wheel amount, stops the spring, records the hit point and
    /// builds the drag plane used by OnDrag. On release with MomentumAndSpring, it springs the
    /// target back inside the clip area.
    /// </summary>
    void OnPress(bool pressed)
    {
        if (enabled && gameObject.active && _Target != null)
        {
            _Pressed = pressed;
            if (pressed)
            {
                if (_RestrictWithinPanel && _Panel == null)
                {
                    FindPanel();
                }

                if (_RestrictWithinPanel)
                {
                    _Bounds = NGUIMath.CalculateRelativeWidgetBounds(_Panel.cachedTransform, _Target);
                }

                _Momentum = Vector3.zero;
                _Scroll = 0f;

                SpringPosition sp = _Target.GetComponent<SpringPosition>();

                if (sp != null)
                {
                    sp.enabled = false;
                }

                _LastPos = UICamera.lastHit.point;
                Transform trans = UICamera.lastCamera.transform;
                // The plane passes through the hit point and faces back along the panel's
                // rotation, or the camera's rotation when there is no panel, so later touches are
                // projected onto the same surface.
                _Plane = new Plane(((_Panel != null) ? _Panel.cachedTransform.rotation : trans.rotation) * Vector3.back, _LastPos);
            }
            else if (_RestrictWithinPanel && _Panel.clipping != UIDrawCall.Clipping.None && _DragEffect == DragEffect.MomentumAndSpring)
            {
                _Panel.ConstrainTargetToBounds(_Target, ref _Bounds, false);
            }
        }
    }

    /// <summary>
    /// Raycasts the current touch onto the press plane and moves the target by the change since the
    /// last point. Only the vertical part is kept: x is cleared before the move.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        if (enabled && gameObject.active && _Target != null)
        {
            Ray ray = UICamera.lastCamera.ScreenPointToRay(UICamera.lastTouchPosition);

            float dist = 0f;

            if (_Plane.Raycast(ray, out dist))
            {
                Vector3 currentPos = ray.GetPoint(dist);
                Vector3 offset     = currentPos - _LastPos;
                _LastPos           = currentPos;

                if (offset.x != 0f || offset.y != 0f)
                {
                    // The offset is scaled in the target's local axes and then converted back to
                    // world space, so _Scale works along the list's own axes.
                    offset = _Target.InverseTransformDirection(offset);
                    offset.Scale(_Scale);
                    offset = _Target.TransformDirection(offset);
                }

                offset.x = 0f;

                // Momentum moves halfway toward the latest offset scaled by time. For example, an
                // offset y of 2, realTimeDelta 0.016 and _MomentumAmount 35 give 1.12, so momentum
                // moves from 0 to 0.56.
                _Momentum = Vector3.Lerp(_Momentum, offset * (realTimeDelta * _MomentumAmount), 0.5f);

                if (_RestrictWithinPanel)
                {
                    Vector3 before = _Target.localPosition;

                    offset.x = 0f;

                    _Target.position += offset;

                    // Constrain the UIPanel
                    _Bounds.center = _Bounds.center + (_Target.localPosition - before);

					// The bounds are moved by the same local shift instead of being recalculated,
					// so the constraint below checks where the content is now.
					bool usingDragEffect = false;
					usingDragEffect = _Panel.ConstrainTargetToBounds(_Target, ref _Bounds, false);

					// Without the spring effect, hitting the edge while dragging also clears
					// momentum and wheel amount, so the list stops at the edge on release.
					if (_DragEffect != DragEffect.MomentumAndSpring && _Panel.clipping != UIDrawCall.Clipping.None && usingDragEffect )
					{
						_Momentum	= Vector3.zero;
						_Scroll		= 0f;
					}
                }
                else
                {
                    offset.x = 0f;
                    _Target.position += offset;
                }
            }
        }
    }

    /// <summary>
    /// A wheel turn in the opposite direction drops the amount already stored before adding the new
    /// one, which is scaled by _ScrollWheelFactor. Mathf.Sign(0) is 1, so after a reset only a
    /// negative delta counts as a reversal.
    /// </summary>
    void OnScroll(float delta)
    {
        if (enabled && gameObject.active)
        {
            if (Mathf.Sign(_Scroll) != Mathf.Sign(delta))
            {
                _Scroll = 0f;
            }
            _Scroll += delta * _ScrollWheelFactor;

        }
    }

}
