/*
 * Pops floating numbers over battle actors. Each Play_bw call takes an idle label from a pool, or
 * clones the template, and places it at the target's head converted into UI space. Update then
 * moves, scales and fades every active label until _playTime runs out, and hides it for reuse. The
 * pool only grows, and DestoryAll_bw destroys all its labels together.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 战斗飘字(伤害数字、拾取金钱): 在目标头顶复制一个文字, 上升并淡出, 用完回收
/// </summary>
public class DamageNum_bw : MonoBehaviour
{
    /// <summary>飘字模板(场景中隐藏的UILabel)</summary>
    public UILabel _labelPrefab;
    /// <summary>目标头顶离脚底的高度(战斗场景坐标)</summary>
    public float _headHeight = 160f;
    /// <summary>上升距离(界面坐标)</summary>
    public float _riseHeight = 0.15f;
    /// <summary>显示时长(秒)</summary>
    public float _playTime = 0.8f;
    /// <summary>暴击/破击时放大倍数</summary>
    public float _changeUpScale = 1.6f;

    /// <summary>
    /// One pooled label; _scale is the template's scale at clone time and is the base for the crit
    /// enlargement.
    /// </summary>
    private class NumItem
    {
        public UILabel _label;
        public Vector3 _startPosition;
        public Vector3 _scale;
        public float _time;
        public bool _changeUp;
    }

    private List<NumItem> _itemList = new List<NumItem>();
    private Camera _camera2D;
    private Camera _uiCamera;

    /// <summary>
    /// Uses the target's transform position as the battle-scene point; a null target shows nothing.
    /// </summary>
    public void PlayDamageNum_bw(int damage, GameObject target, Color topColor, Color bottomColor, bool changeUp)
    {
        if (target != null)
        {
            Play_bw(damage.ToString(), target.transform.position, topColor, bottomColor, changeUp);
        }
    }

    public void MoneyDropPlay_bw(int money, ActorObjectPojo_bw target, Color topColor, Color bottomColor)
    {
        if (target != null && target._gameObject != null && money > 0)
        {
            Play_bw("+" + money, target._gameObject.transform.position, topColor, bottomColor, false);
        }
    }

    private void Play_bw(string text, Vector3 worldPosition, Color topColor, Color bottomColor, bool changeUp)
    {
        NumItem item = GetFreeItem_bw();
        if (item == null)
        {
            return;
        }
        worldPosition.y += _headHeight;
        item._startPosition = ToUIPosition_bw(worldPosition);
        item._time = 0;
        item._changeUp = changeUp;
        item._label.text = text;
        item._label.TopColor = topColor;
        item._label.BottomColor = bottomColor;
        item._label.alpha = 1f;
        item._label.transform.position = item._startPosition;
        item._label.gameObject.SetActive(true);
    }

    private NumItem GetFreeItem_bw()
    {
        foreach (NumItem item in _itemList)
        {
            // An inactive label counts as free, because Update hides each label when its time runs
            // out.
            if (item._label != null && !item._label.gameObject.activeSelf)
            {
                return item;
            }
        }
        // Without a template no new label can be made, so the number is dropped.
        if (_labelPrefab == null)
        {
            return null;
        }
        GameObject obj = (GameObject)Instantiate(_labelPrefab.gameObject);
        obj.transform.parent = _labelPrefab.transform.parent;
        obj.transform.localScale = _labelPrefab.transform.localScale;
        NumItem newItem = new NumItem();
        newItem._label = obj.GetComponent<UILabel>();
        newItem._scale = _labelPrefab.transform.localScale;
        _itemList.Add(newItem);
        return newItem;
    }

    /// <summary>
    /// 战斗场景坐标 -> 界面坐标
    /// </summary>
    private Vector3 ToUIPosition_bw(Vector3 worldPosition)
    {
        if (_camera2D == null)
        {
            GameObject obj = GameObject.Find("Camera2D");
            if (obj != null) _camera2D = obj.GetComponent<Camera>();
        }
        if (_uiCamera == null)
        {
            GameObject obj = GameObject.Find("Camera");
            if (obj != null) _uiCamera = obj.GetComponent<Camera>();
        }
        // If either camera is missing, the point is returned unconverted and the lookup is tried
        // again on the next call.
        if (_camera2D == null || _uiCamera == null)
        {
            return worldPosition;
        }
        // Projects the battle point to screen pixels with Camera2D, then back into the UI camera's
        // world space; z is set to zero so the labels lie on the UI plane.
        Vector3 pos = _uiCamera.ScreenToWorldPoint(_camera2D.WorldToScreenPoint(worldPosition));
        pos.z = 0;
        return pos;
    }

    private void Update()
    {
        foreach (NumItem item in _itemList)
        {
            if (item._label == null || !item._label.gameObject.activeSelf)
            {
                continue;
            }
            item._time += Time.deltaTime;
            // A zero or negative _playTime makes t equal 1 at once, so the label hides on its
            // first frame.
            float t = _playTime > 0 ? item._time / _playTime : 1f;
            if (t >= 1f)
            {
                item._label.gameObject.SetActive(false);
                continue;
            }
            Vector3 pos = item._startPosition;
            pos.y += _riseHeight * t;
            item._label.transform.position = pos;
            // Crit labels start at _changeUpScale and shrink to normal size within the first
            // third. For example, t = 0.1 gives Lerp(1.6, 1, 0.3) = 1.42, and from t = 1/3 on the
            // scale stays at 1.
            float scale = item._changeUp ? Mathf.Lerp(_changeUpScale, 1f, t * 3f) : 1f;
            item._label.transform.localScale = item._scale * scale;
            // Alpha stays at 1 for the first half, then falls linearly: t = 0.75 gives 0.5.
            item._label.alpha = t < 0.5f ? 1f : 1f - (t - 0.5f) * 2f;
        }
    }

    public void DestoryAll_bw()
    {
        foreach (NumItem item in _itemList)
        {
            if (item._label != null)
            {
                Destroy(item._label.gameObject);
            }
        }
        _itemList.Clear();
        Destroy(gameObject);
    }
}
