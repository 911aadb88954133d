/*
 * On start, shows the Text_1 field of garden text row 1 in the `context` label; CloseLeagRule
 * destroys this object.
 */
using UnityEngine;

public class GardenGameShows : MonoBehaviour 
{
    public UILabel context;
    private string TradText;
	// Use this for initialization
	void Start()
    {
        ExlRow_bw rowData = ExlDataMgr.GardenTexts.GetRowByIndex(1);
        if (rowData != null)
        {
            TradText = rowData.GetRowField(ExlField_GardenText.Text_1).ToString();
        }
        context.text = TradText.ToString();
	}
	
	void CloseLeagRule() 
    {
		Destroy (this.gameObject);
	}
}
