/*
 * Spawns an item tip as a child of the target widget, positions it from its own collider, and
 * wires up its close handler and button.
 */
using UnityEngine;


public class CreateTipsInfoMgr_bw : MonoBehaviour
{
	public Transform _UIRoot;

	public Camera _UICamera;

	public GameObject _TipPrefab;

	private GameObject _Tar;

	private string _ContextInfo;

	private Transform _BGTrans;

	private GameObject _Btn;

	/// <summary>
	/// Stretches the tip background to the text height plus 73 and places the button 34 above its
	/// bottom. For height 100, the background becomes 173 tall and the button sits at y -139.
	/// CreateTips_bw must run first, because it sets _BGTrans and _Btn.
	/// </summary>
	public void ResetSize_bw(float height)
	{
		Vector3 localScale = this._BGTrans.localScale;
		localScale.y = height + 48f + 25f;
		this._BGTrans.localScale = localScale;
		Vector3 localPosition = this._Btn.transform.localPosition;
		localPosition.y = -this._BGTrans.localScale.y + 10f + 24f;
		this._Btn.transform.localPosition = localPosition;
	}

	public void CreateTips_bw(GameObject target, string context, int itemId)
	{
		if (this._TipPrefab != null)
		{
			// A missing root or camera is looked up by object name.
			if (this._UIRoot == null)
			{
				this._UIRoot = GameObject.Find("UI Root (2D)").transform;
			}
			if (this._UICamera == null)
			{
				this._UICamera = GameObject.Find("Camera").GetComponent<Camera>();
			}
			Transform transform = this._TipPrefab.transform;
			GameObject gameObject = GameObject.Instantiate(this._TipPrefab) as GameObject;
			gameObject.transform.parent = target.transform;
			Vector3 localPosition = Vector3.zero;
			BoxCollider component = target.GetComponent<BoxCollider>();
			this._BGTrans = gameObject.GetComponent<ToolTipsMgr_bw>()._BG.transform;
			this._Btn = gameObject.GetComponent<ToolTipsMgr_bw>()._Collector;
			gameObject.transform.localScale = transform.localScale;
			gameObject.transform.localRotation = transform.localRotation;
			BoxCollider component2 = gameObject.GetComponent<BoxCollider>();
			// Offsets the tip left by half its collider width and up by half its height, and sets
			// it to -10 on z.
			localPosition.x = -component2.size.x / 2f;
			localPosition.y = component2.size.y / 2f;
			localPosition.z = -10f;
			gameObject.transform.localPosition = localPosition;
			CloseStuffTips_bw component3 = gameObject.GetComponent<CloseStuffTips_bw>();
			component3.InitData_bw(this._UIRoot, this._UICamera);
			gameObject.GetComponentInChildren<ToolTipsButton_bw>().InitData_bw(itemId);
		}
	}
}
