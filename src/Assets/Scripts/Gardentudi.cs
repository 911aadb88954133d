using UnityEngine;

/// <summary>
/// Per-plot data holder with no logic of its own. GardenZhongzhi reads PlantType (1, 2 or 3).
/// </summary>
public class Gardentudi : MonoBehaviour {

    public UISprite Background;

    public GameObject Effect;

    public UILabel CD_Label;

    public UISprite CD_Bg;

    public UISprite SpriteZhongzi;

    public UISlider uiSli;

    public int Type;   //种子种类判断

    public int Tudi_id;

    public int PlantType;//种植类型

    public int ZhongZhiType; //种子类型1 ，2

    public int s2cType;//s2c消息类型

    public int sliderType; //进度条判断

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
