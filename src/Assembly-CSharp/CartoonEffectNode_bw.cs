/*
 * Holds the state of one pooled effect sprite: its object, renderer and animation, elapsed time
 * against its length (-1 for no expiry), and bone and offsets.
 */
using EasyMotion2D;
using UnityEngine;

public class CartoonEffectNode_bw
{
	public GameObject obj;

	public float fCurrentTime;

	public float fLength;

	public int depthOffset;

	public SpriteRenderer renderer;

	public string strComponent;

	public Transform transform;

	public float fOffsetX;

	public float fOffsetY;

	public SpriteAnimation animation;

	public string strAnimationName;
}
