/*
 * Makes a tab button show one of six bulletin panels. On click, the string in name picks which
 * panel to activate, and the other five are deactivated. The activity tab also resets its panel's
 * local position and calls GbBullUI.Paixu. The first-charge and VIP tabs message GbBullUI to build
 * their contents.
 */
using UnityEngine;


public class GB_SwitchLabels : MonoBehaviour {
    public GameObject GBGifts;
    public GameObject GBActivity;
    public GameObject GBAffiche;
    public GameObject GBFirstChagrgeReward;
    public GameObject GBVipReward;
    public GameObject GBgiftCompensation;
    /// <summary>
    /// Matched exactly against the branch strings in OnClick, and a value matching none leaves
    /// every panel unchanged. This field hides the inherited Object.name, so it is not the
    /// GameObject's name.
    /// </summary>
    public string name;
    public GameBulletinUI GbBullUI;
    void Start()
    {
    }
    void Update()
    {

    }
    void OnClick()
    {
        if (name == "GBGifts")
        {
            GBActivity.SetActive(false);
            GBAffiche.SetActive(false);     
            GBFirstChagrgeReward.SetActive(false);
            GBVipReward.SetActive(false);
            GBgiftCompensation.SetActive(false);
            GBGifts.SetActive(true);           
        }
        if (name == "GBActivity")
        {
            GBActivity.transform.localPosition = new Vector3(0,0,-15);
            GBActivity.SetActive(true);
            GBGifts.SetActive(false);
            GBAffiche.SetActive(false);  
            GBFirstChagrgeReward.SetActive(false);
            GBVipReward.SetActive(false);
            GBgiftCompensation.SetActive(false);
            // Paixu is skipped when no GameBulletinUI is assigned.
            if (GbBullUI != null)
            {
                GbBullUI.Paixu();
            }
        }
        if (name == "GBAffiche")
        {
            GBGifts.SetActive(false);
            GBActivity.SetActive(false);
            GBFirstChagrgeReward.SetActive(false);
            GBVipReward.SetActive(false);
            GBgiftCompensation.SetActive(false);
            GBAffiche.SetActive(true);               
        }
        if (name == "GBFirstChagrgeReward")
        {
            GBGifts.SetActive(false);
            GBActivity.SetActive(false);
            GBAffiche.SetActive(false);
            GBVipReward.SetActive(false);
            GBgiftCompensation.SetActive(false);
            GBFirstChagrgeReward.SetActive(true);      
            // SendMessage with DontRequireReceiver invokes CreatFirstReward on the components of
            // GbBullUI's GameObject and is silently ignored if none has it.
            GbBullUI.SendMessage("CreatFirstReward", SendMessageOptions.DontRequireReceiver);
        }
        if (name == "GBVipReward")
        {
            GBGifts.SetActive(false);
            GBActivity.SetActive(false);
            GBAffiche.SetActive(false);
            GBFirstChagrgeReward.SetActive(false);
            GBgiftCompensation.SetActive(false);
            GBVipReward.SetActive(true);
            GbBullUI.SendMessage("CreatVipReward", SendMessageOptions.DontRequireReceiver);
        }
        // This tab's string ends in Btn, unlike its panel field GBgiftCompensation, and must match
        // exactly.
        if (name == "GBgiftCompensatioBtn") {
            GBGifts.SetActive(false);
            GBActivity.SetActive(false);
            GBFirstChagrgeReward.SetActive(false);
            GBVipReward.SetActive(false);
            GBAffiche.SetActive(false);
            GBgiftCompensation.SetActive(true);
        }
    }
}
