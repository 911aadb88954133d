/*
 * Builds the alchemy screen at start: two bundle prefabs are loaded and added as children, each
 * panel gets references to the other, and the equipment panel starts hidden.
 */
using UnityEngine;

public class AlchemyMainUI_bw : MonoBehaviour {
	public RoleAvatar_bw _RoleAvatar;

	public const string AlchemyUIPrefabStr = "PrefabN/UI/Alchemy/AlchemyUI_bw";
	public const string AlchemyEquipPrefabStr = "PrefabN/UI/Alchemy/AlchemyEquipUI_bw";

	// Use this for initialization
	void Start () 
	{
		GameObject alchemyPrefab = Global.Instance.BundleManagerN.LoadBundleResource(AlchemyMainUI_bw.AlchemyUIPrefabStr) as GameObject;
		GameObject alchemyGo = (GameObject)NGUITools.AddChild(gameObject, alchemyPrefab);
		AngelMainUI_bw mainUI = alchemyGo.GetComponent<AngelMainUI_bw>();

		GameObject equipPrefab = Global.Instance.BundleManagerN.LoadBundleResource(AlchemyMainUI_bw.AlchemyEquipPrefabStr) as GameObject;
		GameObject equipGo = (GameObject)NGUITools.AddChild(gameObject, equipPrefab);
		AngelBlessUI_bw blessUI = equipGo.GetComponent<AngelBlessUI_bw>();

		// Both close buttons of the equipment panel point back to the main panel, and the main
		// panel's bless button gets the equipment panel it opens.
		blessUI._AngelBlessClose._MainPanel = mainUI;
		blessUI._AngelBlessClose1._MainPanel = mainUI;
		blessUI._Avatar = _RoleAvatar;
		mainUI._AngelMainBlessBtn._BlessPanel = equipGo;

		// Hidden so that only the main panel is visible at first.
		equipGo.SetActiveRecursively(false);
	}
}
