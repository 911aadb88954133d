/*
 * Lets the player plant a chosen seed kind on a plot of land. When clicked, OnClick reads the
 * `name` field to pick one of three seed kinds and checks that kind's seed count on the GardenUI
 * held by `gardenui`. If the count is above zero, it creates a `garden_zhongzhi` copy under
 * `PrefabZhongzhiParent`, fills in its GardenZhongzhi (land, seed id 1–3, title, flower or grass
 * data and sprites), sends its button messages to `gardenui`, switches to the planting tab and
 * destroys the `garden_leixing` picker. Otherwise it shows the no-seed system text.
 */
using UnityEngine;

public class GardenCreatperfab : MonoBehaviour
{
	public GameObject garden_zhongzhi;
	public GameObject garden_leixing;
	public GameObject PrefabZhongzhiParent;
	
	
	
	public string name;
	public GameObject gardenui;
	public GameObject TuDi;
	
	private GardenZhongzhi GardenZ;
	private UICommonCtrl _commCtrl;
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
	/// <summary>
	/// Finds the UI root by its scene name on every call and asks its UICommonCtrl to select the
	/// "zhongzhi" tab. The local `name` hides the field only inside this method.
	/// </summary>
	void GardenPlant()
	{
		UnityEngine.GameObject _uiRoot = GameObject.Find("UI Root (2D)");
		_commCtrl = _uiRoot.GetComponentInChildren<UICommonCtrl>();
		string name = "zhongzhi";
		_commCtrl.SelectTabBtnInCurPanel (name);
	}
	/// <summary>
	/// `name` here is this class's public field, which hides the inherited object name, so the
	/// Inspector value picks the branch. The values differ, so at most one of the three blocks
	/// runs.
	/// </summary>
	void OnClick()
	{
		
		GardenUI gardenui1 = gardenui.GetComponent<GardenUI>();
		
		
		if (name == "TaiyangHua")
		{
			
			if (gardenui1.FlowerSeed>0)
			{
				GameObject obj = NGUITools.AddChild(PrefabZhongzhiParent, garden_zhongzhi);
				GardenZ = obj.GetComponent<GardenZhongzhi>();
				GardenZ.DqTudi = TuDi;
				GardenZ.ZhongZiId = 1;
				GardenZ.gardenName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9182);
				GardenZ.Flower = Game.GardenMgr.Flower;
				// Must come after GardenZ is assigned, because spritName reads the five panel
				// frames from GardenZ.
				spritName ("jinbi");
				UIButtonMessage button = GardenZ.zhongzhi.GetComponent<UIButtonMessage>();
				button.target = gardenui;
				GardenPlant ();
				DestroyImmediate (garden_leixing);
			}
			else
			{
				// 没有种子
				Game.ShowSystemText (GCGameText_bw.GC_Text_9177);
				return ;
			}
		}
		
		if (name == "XingyunCao")
		{
			
			if (gardenui1.GongXunSeed>0)
			{
				GameObject obj = NGUITools.AddChild(PrefabZhongzhiParent, garden_zhongzhi);
				GardenZ = obj.GetComponent<GardenZhongzhi>();
				GardenZ.DqTudi = TuDi;
				GardenZ.ZhongZiId = 2;
				GardenZ.gardenName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9183);
				GardenZ.Grass = Game.GardenMgr.Grass;
				spritName ("gongxun_2");
				UIButtonMessage button = GardenZ.zhongzhi.GetComponent<UIButtonMessage>();
				button.target = gardenui;
				GardenPlant ();
				DestroyImmediate (garden_leixing);
			}
			else
			{
				// 没有种子
				Game.ShowSystemText (GCGameText_bw.GC_Text_9177);
				return ;
			}
		}
		if (name == "MoHun")
		{
			
			if (gardenui1.MoHunSeed>0)
			{
				GameObject obj = NGUITools.AddChild(PrefabZhongzhiParent, garden_zhongzhi);
				GardenZ = obj.GetComponent<GardenZhongzhi>();
				GardenZ.DqTudi = TuDi;
				GardenZ.ZhongZiId = 3;
				GardenZ.gardenName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9113);
				GardenZ.Grass = Game.GardenMgr.Grass;
				spritName ("mohun_1");
				UIButtonMessage button = GardenZ.zhongzhi.GetComponent<UIButtonMessage>();
				button.target = gardenui;
				GardenPlant ();
				
				DestroyImmediate (garden_leixing);
			}
			else
			{
				// 没有种子
				Game.ShowSystemText (GCGameText_bw.GC_Text_9177);
				return ;
			}
		}
	}
	/// <summary>
	/// Gives the ZhongZi sprite of all five panel frames on the most recently created
	/// GardenZhongzhi the same sprite name.
	/// </summary>
	void spritName(string name)
	{
		GardenPanelkuang GardenP1 = GardenZ.panel_kuang1.GetComponent<GardenPanelkuang>();
		GardenP1.ZhongZi.spriteName = name;
		
		GardenPanelkuang GardenP2 = GardenZ.panel_kuang2.GetComponent<GardenPanelkuang>();
		GardenP2.ZhongZi.spriteName = name;
		
		GardenPanelkuang GardenP3 = GardenZ.panel_kuang3.GetComponent<GardenPanelkuang>();
		GardenP3.ZhongZi.spriteName = name;
		
		GardenPanelkuang GardenP4 = GardenZ.panel_kuang4.GetComponent<GardenPanelkuang>();
		GardenP4.ZhongZi.spriteName = name;
		
		GardenPanelkuang GardenP5 = GardenZ.panel_kuang5.GetComponent<GardenPanelkuang>();
		GardenP5.ZhongZi.spriteName = name;
	}
}
