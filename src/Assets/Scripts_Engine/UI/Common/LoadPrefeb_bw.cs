/*
 * On Start, loads the named prefab through the bundle manager and adds it as a child.
 */
using UnityEngine;

public class LoadPrefeb_bw : MonoBehaviour 
{
	public string _PrefabName;
	void Start () 
	{
		Object itemObject = Global.Instance.BundleManagerN.LoadBundleResource(_PrefabName, string.Empty, true, typeof(Object), true);

		NGUITools.AddChild(gameObject, itemObject as GameObject);

	}
}
