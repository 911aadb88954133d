/*
 * Shows the harvest choice popup: each of the three buttons sends "HarvesFrom" to GardenUI with
 * its number (1, 2 or 3) and then destroys the popup, while closing destroys it without sending
 * anything.
 */
using UnityEngine;

public class GardenSeedReceive : MonoBehaviour {
	public UILabel Name;
	public UISprite SprOne;
	public UISprite SprTwo;
	public UISprite SprThree;
	public UILabel Addone;
	public UILabel Addtwo;
	public UILabel Addthree;
	public GameObject GardenUI;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	//关闭
	void ClickCloseSeedReceive()
	{

		Destroy (this.gameObject);
	}
	//收获升到物品栏
	void ClickOneBtn()
	{
		// DontRequireReceiver means nothing is logged as an error if no component on GardenUI
		// handles HarvesFrom.
		GardenUI.SendMessage ("HarvesFrom",1,SendMessageOptions.DontRequireReceiver);

		Destroy (this.gameObject);
	}
	void ClickTwoBtn()
	{
		GardenUI.SendMessage ("HarvesFrom",2,SendMessageOptions.DontRequireReceiver);
		
		Destroy (this.gameObject);
	}
	void ClickThreeBtn()
	{
		GardenUI.SendMessage ("HarvesFrom",3,SendMessageOptions.DontRequireReceiver);
		
		Destroy (this.gameObject);
	}
}
