/*
 * Runs a short progress bar for one plot: GPlant or GHarvest picks the mode and starts it, Update
 * fills the slider, and when it is full the bar hides itself and reports this plot's id to
 * GardenUI as a planting or a harvest.
 */
using UnityEngine;

public class GardenSlider : MonoBehaviour {
	public GardenUI GardenZhu;
	UISlider Sli;
	private float index=0;
	private float index1=0;
	private float i=0;
	private float tSpeed = 3f;
	int Tudi_Id;
	GameObject ClickTuDi1;
	int SeedReceiveType;
	// Use this for initialization
	void Start () {
		Gardentudi GarTU=gameObject.transform.parent.gameObject.GetComponent<Gardentudi>();
		Tudi_Id=GarTU.Tudi_id;
	}
	public void GPlant(GameObject ClickTuDi)
	{
		//播种
		// 获取到的园地对象
		ClickTuDi1=ClickTuDi;
	
		index1 = 0;
		Sli=gameObject.GetComponent<UISlider>();
		i=1;
	}
	public void GHarvest(int t)
	{
		//收获
		SeedReceiveType=t;
		index1=1;
		Sli=gameObject.GetComponent<UISlider>();
		i=1;
	}
	// Update is called once per frame
	void Update () {
		if (i==1) {
			// With tSpeed at 3, index reaches 1 after about a third of a second.
			index+=(tSpeed*Time.deltaTime);
			if(Sli.sliderValue<1)
			{
				Sli.sliderValue=index;
			}
			else if(Sli.sliderValue>=1)
			{
				gameObject.SetActive(false);
				if(index1==1)
				{
					GardenZhu.GardenHarvest(Tudi_Id,SeedReceiveType);
				}
				if(index1==0)
				{
					GardenZhu.GardenPlant2(Tudi_Id);
				}
				index=0;
				i=0;
			}
		}
	}
}
