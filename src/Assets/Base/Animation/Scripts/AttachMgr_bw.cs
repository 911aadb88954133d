/*
 * Keeps each effect node on a body part of the bound sprite renderer. Every LateUpdate it looks up
 * the part named by the node's strComponent, adds the node's offset, scales by localScale times
 * scaleFactor, and writes only x and y, so the node keeps its own z.
 */
using System.Collections.Generic;
using EasyMotion2D;
using UnityEngine;

/// <summary>
/// 把特效挂在角色身体部件上: 每帧把挂上的特效放到绑定 SpriteRenderer 上同名部件的位置(加偏移, 随朝向翻转)
/// </summary>
public class AttachMgr_bw : MonoBehaviour
{
    public EasyMotion2D.SpriteRenderer _BindSpriteRenderer;
    public List<CartoonEffectNode_bw> _EffectNodeList = new List<CartoonEffectNode_bw>();

    void LateUpdate()
    {
        if (_BindSpriteRenderer == null)
        {
            return;
        }
        Vector3 origin = _BindSpriteRenderer.transform.position;
        // A negative x scale mirrors both part position and offset, e.g. local.x 10, offset 5,
        // scale.x -1 puts the node 15 units left of origin.
        Vector2 scale = _BindSpriteRenderer.localScale * _BindSpriteRenderer.scaleFactor;
        foreach (CartoonEffectNode_bw node in _EffectNodeList)
        {
            if (node == null || node.transform == null)
            {
                continue;
            }
            SpriteTransform part = _BindSpriteRenderer.GetSpriteTransform(node.strComponent);
            // An unknown part name falls back to the renderer origin, so only the offset places
            // the node.
            Vector2 local = part != null ? part.position : Vector2.zero;
            node.transform.position = new Vector3(origin.x + (local.x + node.fOffsetX) * scale.x,
                origin.y + (local.y + node.fOffsetY) * scale.y, node.transform.position.z);
        }
    }
}
