/*
 * Puts the city player's character into a standing pose: Awake sets its default action, Start
 * finds the Camera2D object's cameras and calls Stand, and DestoryAll_bw clears the cached
 * references.
 */
using UnityEngine;

public class GameCityPlayerMgr_bw : MonoBehaviour
{
	private Camera _camera;
	private EasyMotion2D.Camera2D _camera2D;
	
	private MoveMgr_bw _moveMgr;
	
	void Awake ()
	{
		_moveMgr = GetComponent<MoveMgr_bw>();
		_moveMgr._actionMgr.DefaultAction = "stand1";
	}
	
	public void DestoryAll_bw ()
	{
		
		if (_moveMgr != null)
			_moveMgr = null;
		if (_camera != null)
			_camera = null;
		if (_camera2D != null)
			_camera2D = null;
	}
	
	// Use this for initialization
	void Start () 
	{	
		_camera = GameObject.Find ("Camera2D").GetComponent<Camera>();
		_camera2D = GameObject.Find ("Camera2D").GetComponent<EasyMotion2D.Camera2D>();
		
		_moveMgr.Stand();
	}
}
