/*
 * An asset holding the Additive and AlphaBlend render settings. CartoonTree_bw loads it from
 * RenderModeSetting/RenderMode.
 */
using EasyMotion2D;
using UnityEngine;

public class SpriteRenderModeStruct_bw : ScriptableObject
{
	public SpriteRenderModeSetting _Additive;

	public SpriteRenderModeSetting _AlphaBlend;
}
