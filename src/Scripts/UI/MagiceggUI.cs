/*
 * Entry panel for the egg modes. On Start it subscribes to server events, lays out the frame and
 * requests the egg list behind a 10-second loading overlay. The reply sets the activity egg's
 * name. Each click handler stores the mode in EggMgr.OpenEggType before requesting entry. The
 * entry reply loads the GoldEgg scene, whose EggUIManager reads that mode.
 */
using UnityEngine;
using System.Collections.Generic;
using socket_struct;

public class MagiceggUI : MonoBehaviour
{
    public UISprite _kuang;
    public UITexture _CmnMapBg;
    public GameObject _CloseBtn;

    public GameObject _GetBtnObj;
    public GameObject[] _GetBtn;
    public UILabel _activityEggName;

    string levelName = "GoldEgg";

    void Start()
    {
        // These handlers are removed in OnDestroy, so a closed panel is not called back.
        Singleton<Game>.Instance.GetActyEggBattle += CreatActivityEgg;
        Singleton<Game>.Instance.GetActyEnterEggBattle += EnterEgg;
        InitMagicalActivity();
        GameSendMsg.GetShowEgg();
        LittleLoading.Open(10f, true);
    }

    void OnDestroy()
    {
        Singleton<Game>.Instance.GetActyEggBattle -= CreatActivityEgg;
        Singleton<Game>.Instance.GetActyEnterEggBattle -= EnterEgg;
    }
    void CreatActivityEgg(List<StructStringKeyValue> showEgg)
    {
        LittleLoading.Close();

        InitMagicalActivity();

        foreach (StructStringKeyValue kv in showEgg)
        {
            // Only the entry with key "4", the activity mode's number, supplies the activity egg
            // name.
            if (kv.key == "4")
            {
                _activityEggName.text = kv.value;
            }
        }
    }
    void InitMagicalActivity()
    {
        // With the activity off, the frame is narrower and button 3 is hidden. With it on, the
        // frame widens to 752, the close button moves right and the button row shifts left by 88.
        if (!Game.MagicalActivityMgr.MagicalActivityState)
        {
            _kuang.transform.localScale = new Vector3(555, 279, 1);
            _CmnMapBg.transform.localScale = new Vector3(544, 275, 1);
            _CloseBtn.transform.localPosition = new Vector3(273, 210, 0);
            _GetBtnObj.transform.localPosition = new Vector3(0, 0, 0);
            _GetBtn[3].SetActive(false);
        }
        else
        {
            _kuang.transform.localScale = new Vector3(752, 279, 1);
            _CmnMapBg.transform.localScale = new Vector3(752, 275, 1);
            _CloseBtn.transform.localPosition = new Vector3(355, 210, 0);
            _GetBtnObj.transform.localPosition = new Vector3(-88, 0, 0);
            _GetBtn[3].SetActive(true);
        }

    }
    void EnterEgg()
    {
        LittleLoading.Close();
        Singleton<Game>.Instance.LoadSceneLevelAsync_bw(levelName, GameClientStatus_bw.GC_GameCity);
    }
    void ClickfriendBtn()
    {
        // OpenEggType must be set before the request, because the scene loaded in EnterEgg reads
        // it.
        Singleton<Game>.Instance.EggMgr.OpenEggType = 1;
        GameSendMsg.GetEnterEgg(1);
        LittleLoading.Open(10f, true);
    }

    void ClickGiftBtn()
    {
        Singleton<Game>.Instance.EggMgr.OpenEggType = 2;
        GameSendMsg.GetEnterEgg(2);
        LittleLoading.Open(10f, true);
    }
    void ClickCrystalBtn()
    {
        Singleton<Game>.Instance.EggMgr.OpenEggType = 3;
        GameSendMsg.GetEnterEgg(3);
        LittleLoading.Open(10f, true);
    }
    void ClickActivityBtn()
    {
        Singleton<Game>.Instance.EggMgr.OpenEggType = 4;
        GameSendMsg.GetEnterEgg(4);
        LittleLoading.Open(10f, true);
    }
}
