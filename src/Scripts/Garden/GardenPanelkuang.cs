using UnityEngine;

/// <summary>
/// Field holder; GardenCreatperfab sets ZhongZi.spriteName on five instances of this component.
/// </summary>
public class GardenPanelkuang : MonoBehaviour
{
    public UILabel label;                   //文字
    public UISlicedSprite faguang;          //发光
    public UISlicedSprite tubiao;           //图标
    public UISprite suozhe;                 //锁
    public UISprite texture;
	
	public UISprite ZhongZi;
    // Use this for initialization
	void Start()
    {
    }
	
	// Update is called once per frame
	void Update()
    {
    }
}
