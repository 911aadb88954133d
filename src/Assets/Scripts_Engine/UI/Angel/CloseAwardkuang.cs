/*
 * Closes a popup when a new touch lands outside a box. On the frame a touch begins, the
 * background's scale is converted to screen pixels and centred on moveobj's screen position. If
 * the touch falls outside, hide_object is destroyed.
 */
using UnityEngine;

public class CloseAwardkuang : MonoBehaviour 
{
	public GameObject backgroud;
	public Camera ui_camera; 			
	public Transform ui_root;		
	public Transform moveobj;
	public GameObject hide_object;
	
	Transform MainUIPanel; 			
	[System.NonSerialized]
	public int _OldTouchNum;
	
	void Awake()
	{
		// Takes the camera and root from UIMainMgr_bw under the UI Root (2D) object, when found.
		GameObject r = GameObject.Find ("UI Root (2D)");
		if (r != null) 	
		{
			MainUIPanel = transform;
			UIMainMgr_bw mgr = r.GetComponentInChildren<UIMainMgr_bw> (); 			
			ui_camera = mgr._MainCamera;
			ui_root = mgr._UIRoot.transform;
		}
	}
	
	// Use this for initialization
	void Start () 
	{
      
	}
	
	Vector3 WH
	{
		get
		{
			return backgroud.transform.localScale;
		}
	}
	
	/// <summary>
	/// Projects the scale, multiplied by the root's x scale, to screen space and subtracts the
	/// screen centre, giving a pixel size.
	/// </summary>
	Vector3 scaleLocalScale(Vector3 scale)
	{

		scale = ui_camera.WorldToScreenPoint(scale*ui_root.localScale.x);
		scale.x = scale.x - Screen.width / 2f;
		scale.y =scale.y-Screen.height/2f;
		return scale;
	}
	
	bool In(float x, float y)
	{
		Vector3 wh = scaleLocalScale(WH);
		
		Vector3 pos = ui_camera.WorldToScreenPoint(moveobj.position);
		
		// The box includes its left and bottom edges but excludes its right and top edges.
		return x >= pos.x - wh.x / 2.0f &&
			x < pos.x + wh.x / 2.0f &&
				y >= pos.y - wh.y / 2.0f &&
				y < pos.y + wh.y / 2.0f;
	}
	
	public void Hide()
	{	
		if (MainUIPanel == null)
		{
			GameObject r = GameObject.Find ("MainUIPanel");
			if(r!=null)
			{
				MainUIPanel = r.transform;
			}
		}
		
		if( MainUIPanel == null)
		{
			Destroy(hide_object);			
		}
		else
		{
			Destroy(hide_object);			
				
				if (MainUIPanel != null)
				hide_object.transform.parent = MainUIPanel;			
		}
	}

	// Update is called once per frame
	void Update() 	
	{
		// Acting only when the previous frame had no touches makes one tap trigger one check.
		if(Input.touchCount>0 &&  _OldTouchNum == 0)
		{
			Vector2 pos2 = Input.GetTouch(0).position;
			if(!In(pos2.x,pos2.y))
			{
				Hide();
			}
		}	
		_OldTouchNum = Input.touchCount;
	}
}
