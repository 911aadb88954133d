/*
 * Closes a tip popup when the player first touches outside it, unless the guide icon is showing.
 */
using System;
using UnityEngine;


public class CloseStuffTips_bw : MonoBehaviour
{
	/// <summary>
	/// Holds the touch count from the previous frame, so only the frame in which a touch begins is
	/// tested.
	/// </summary>
	[NonSerialized]
	public int _TouchCount;

	public GameObject _HideGo;

	public UILabel _NameLbl;

	public UILabel _AttrLbl;

	public GameObject _BG;

	public Camera _UICamera;

	public Transform _UIRoot;

	public Transform _MoveGOTrans;

	private Transform _MainUIPanel;

	/// <summary>
	/// The tip rectangle starts at _MoveGOTrans's screen position and extends right by its width
	/// and down by its height; y grows upward in screen space.
	/// </summary>
	private bool CheckInScreen_bw(float x, float y)
	{
		Vector3 vector = this.ScaleLocalScale_bw(this._ScaleSize);
		Vector3 vector2 = this._UICamera.WorldToScreenPoint(this._MoveGOTrans.position);
		return x >= vector2.x && x < vector2.x + vector.x && y >= vector2.y - vector.y && y < vector2.y;
	}

	/// <summary>
	/// Projects the background scale, multiplied by the UI root's x scale, to the screen and
	/// subtracts the screen centre, giving the tip's size in pixels.
	/// </summary>
	private Vector3 ScaleLocalScale_bw(Vector3 scale)
	{
		scale = this._UICamera.WorldToScreenPoint(scale * this._UIRoot.localScale.x);
		scale.x -= (float)Screen.width / 2f;
		scale.y -= (float)Screen.height / 2f;
		return scale;
	}

	private Vector3 _ScaleSize
	{
		get
		{
			return this._BG.transform.localScale;
		}
	}

	public void InitData_bw(Transform gameobj, Camera camera)
	{
		this._UICamera = camera;
		this._UIRoot = gameobj;
	}

	private void Update()
	{
		if (Input.touchCount > 0 && this._TouchCount == 0)
		{
			Vector2 position = Input.GetTouch(0).position;
			if (!this.CheckInScreen_bw(position.x, position.y))
			{
				this.HideSelf_bw();
			}
		}
		this._TouchCount = Input.touchCount;
	}

	public void HideSelf_bw()
	{
		if (this.JudegeCanHide_bw())
		{
			if (this._MainUIPanel == null)
			{
				UnityEngine.Object.Destroy(this._HideGo);
			}
		}
	}

	private bool JudegeCanHide_bw()
	{
		GameObject gameObject = GameObject.Find("GuideIcon");
		if (gameObject != null && gameObject.active)
		{
			return false;
		}
		return true;
	}
}
