/*
 * Shows timed speech bubbles above targets. Speak_bw takes a free pooled bubble or clones the
 * template, gives it a fresh id, then sets its text, facing and end time and places it. Each
 * frame, Update moves every active bubble with its target. It hides a bubble once the target is
 * gone or inactive or its time is up. Hidden items keep their bubble with id 0 and are reused by
 * later calls. DestoryAll_bw destroys every bubble and drops the template, after which no new
 * bubble can be made.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 怪物说话气泡: 在说话者头顶显示一段文字, 跟随说话者, 到时自动隐藏
/// </summary>
public class SpeakPanel_bw : MonoBehaviour
{
    /// <summary>气泡模板(带UILabel的隐藏物体)</summary>
    public GameObject _bubblePrefab;

    private class SpeakItem
    {
        public int _id;
        public GameObject _bubble;
        public UILabel _label;
        public Transform _target;
        public float _height;
        public float _endTime;
    }

    private List<SpeakItem> _speakList = new List<SpeakItem>();
    private int _lastId;
    private Camera _camera2D;
    private Camera _uiCamera;

    /// <summary>
    /// 显示一句话, 返回气泡Id(同一说话者的旧气泡oldId会被替换)
    /// </summary>
    public int Speak_bw(int oldId, string text, long time, Transform target, float height, float dir)
    {
        // 0 means "no bubble". SetUnDisplay_bw ignores it, so a caller can pass it back as oldId.
        if (target == null || string.IsNullOrEmpty(text))
        {
            return 0;
        }
        SetUnDisplay_bw(oldId);
        SpeakItem item = GetFreeItem_bw();
        if (item == null)
        {
            return 0;
        }
        // Ids start at 1 and only grow, so an old id held by a caller does not match a reused
        // item.
        item._id = ++_lastId;
        item._target = target;
        item._height = height;
        // time is in milliseconds: 2500 ends the bubble 2.5 s from now.
        item._endTime = Time.time + time / 1000f;
        if (item._label != null)
        {
            item._label.text = text;
        }
        Vector3 scale = item._bubble.transform.localScale;
        // A negative dir mirrors the bubble. The label gets the same sign, so when it sits under
        // the bubble the two flips cancel and the text reads normally.
        scale.x = Mathf.Abs(scale.x) * (dir < 0 ? -1 : 1);
        item._bubble.transform.localScale = scale;
        if (item._label != null)
        {
            Vector3 labelScale = item._label.transform.localScale;
            labelScale.x = Mathf.Abs(labelScale.x) * (dir < 0 ? -1 : 1);
            item._label.transform.localScale = labelScale;
        }
        item._bubble.SetActive(true);
        UpdatePosition_bw(item);
        return item._id;
    }

    public void SetUnDisplay_bw(int id)
    {
        if (id <= 0)
        {
            return;
        }
        foreach (SpeakItem item in _speakList)
        {
            if (item._id == id)
            {
                Hide_bw(item);
            }
        }
    }

    public void SetUnDisplay_bw(Transform target)
    {
        foreach (SpeakItem item in _speakList)
        {
            if (item._target == target)
            {
                Hide_bw(item);
            }
        }
    }

    private void Hide_bw(SpeakItem item)
    {
        item._id = 0;
        item._target = null;
        if (item._bubble != null)
        {
            item._bubble.SetActive(false);
        }
    }

    private SpeakItem GetFreeItem_bw()
    {
        foreach (SpeakItem item in _speakList)
        {
            // An id of 0 marks a free item. The bubble check skips items whose object was
            // destroyed.
            if (item._id == 0 && item._bubble != null)
            {
                return item;
            }
        }
        if (_bubblePrefab == null)
        {
            return null;
        }
        GameObject obj = (GameObject)Instantiate(_bubblePrefab);
        // The clone takes the template's parent and scale, so it lands in the same UI layer as the
        // template.
        obj.transform.parent = _bubblePrefab.transform.parent;
        obj.transform.localScale = _bubblePrefab.transform.localScale;
        SpeakItem newItem = new SpeakItem();
        newItem._bubble = obj;
        newItem._label = obj.GetComponentInChildren<UILabel>();
        _speakList.Add(newItem);
        return newItem;
    }

    private void UpdatePosition_bw(SpeakItem item)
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
        Vector3 pos = item._target.position;
        pos.y += item._height;
        if (_camera2D != null && _uiCamera != null)
        {
            // Maps the point seen by the Camera2D camera to screen pixels and then into the UI
            // camera's space. If either camera is not found, the raw world position is used.
            pos = _uiCamera.ScreenToWorldPoint(_camera2D.WorldToScreenPoint(pos));
        }
        pos.z = 0;
        item._bubble.transform.position = pos;
    }

    private void Update()
    {
        foreach (SpeakItem item in _speakList)
        {
            if (item._id == 0)
            {
                continue;
            }
            // activeSelf checks only the target's own flag, not its parents'.
            if (item._target == null || !item._target.gameObject.activeSelf || Time.time >= item._endTime)
            {
                Hide_bw(item);
                continue;
            }
            UpdatePosition_bw(item);
        }
    }

    public void DestoryAll_bw()
    {
        foreach (SpeakItem item in _speakList)
        {
            if (item._bubble != null)
            {
                Destroy(item._bubble);
            }
        }
        _speakList.Clear();
        _bubblePrefab = null;
    }
}
