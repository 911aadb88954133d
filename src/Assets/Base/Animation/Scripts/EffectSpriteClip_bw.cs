/*
 * Holds one effect's loaded clip and table settings, built by CartoonStatus_bw.CreateEffectClip
 * and played on each Start.
 */
using UnityEngine;
using System.Xml.Serialization;
using EasyMotion2D;

public class EffectSpriteClip_bw
{
	public SpriteAnimationClip _EffectClip;
	public string _Name;
	public float _Length;
	public SpriteRenderMode _EffectRenderMode;
	public int _Depth;
	public string _ComponentStr;
	public float _OffsetX;
	public float _OffsetY;
}
