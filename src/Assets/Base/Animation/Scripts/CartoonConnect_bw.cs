/*
 * Describes one transition out of a cartoon node: its target node, the earliest accept time,
 * whether it fires at once, and a cross-fade time. OnSave copies the non-serialized rect into
 * plain fields, and OnLoad copies them back.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
[Serializable]
public class CartoonConnect_bw
{
    [NonSerialized]
    public Rect m_Rect = new Rect(0.0f, 0.0f, 10.0f, 10.0f);
    private float x;
    private float y;
    private float width = 10;
    private float height = 10;

    public void OnSave()
    {
        x = m_Rect.x;
        y = m_Rect.y;
        width = m_Rect.width;
        height = m_Rect.height;
    }

    public void OnLoad()
    {
        m_Rect.x = x;
        m_Rect.y = y;
        m_Rect.width = width;
        m_Rect.height = height;
    }

    public CartoonNode_bw _CartoonConnectNode;
    public float _CanAcceptTime;
    public bool _ImmediateChange = true;
    public float _ChangeColorTime;
}
