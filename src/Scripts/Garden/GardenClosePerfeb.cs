using UnityEngine;

public class GardenClosePerfeb : MonoBehaviour 
{
    public GameObject garden_leixing;
    public GameObject garden_zhongzhi;
    public string name;
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
    void OnClick()
    {
        if (name == "leixing" && garden_leixing != null)
        {
			DestroyImmediate(garden_leixing);
        }
        if (name == "zhongzhi" && garden_zhongzhi != null)
        {
			DestroyImmediate(garden_zhongzhi);
        }
    }
}
