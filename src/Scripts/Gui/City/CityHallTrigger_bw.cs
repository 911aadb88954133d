/*
 * A clickable door in the city scene whose behaviour comes from the TownsDoor table row at
 * _TriggerID. Door type 1 stops the main player and starts the guide battle for the tracked quest.
 * Door type 0 moves to the destination town if the role level reaches that town's level lock, and
 * otherwise shows a red level-lock prompt.
 */
using UnityEngine;



public class CityHallTrigger_bw : CityHallObj_bw
{
    public int _TriggerID;

    private bool TransSuccess_bw(int sceneID)
    {
        return GameSendMsg.BattleTowerEnter_bw(sceneID);
    }

    /// <summary>
    /// Stores the door row id and recomputes the sprite depth from the current position.
    /// </summary>
    public void InitData_bw(int id)
    {
        _TriggerID = id;

        UpdateDepthLevel_bw();
    }

    void EnterBattle_bw()
    {
        GameObject mainMgr = GameObject.Find("MainUIPanel");
        if (mainMgr != null)
        {
            GuideGlobalMgr_bw guideManager = mainMgr.GetComponent<GuideGlobalMgr_bw>();
            if (guideManager != null)
            {
			// A BattleMapId of -1 falls back to the guide quest id. The quest's Direct value is
			// passed on, or -1 if no such quest exists.
			if(Game.QuestMgr.BattleMapId == -1)
			{
		             Game.QuestMgr.BattleMapId = Game.QuestMgr.GuideQuestId;	
			}		
                QuestPojo_bw quest =  Game.QuestMgr.GetQuest(Game.QuestMgr.BattleMapId);
                if (quest != null)
                    guideManager.EnterBattle_bw(quest.Direct);
                 else
                    guideManager.EnterBattle_bw(-1);
            }
        }
    }

    void OnClick()
    {
        GameCityMgr_bw theMgr = GameCityMgr_bw.Instance;
        if (theMgr != null)
        {
            ExlRow_bw row = ExlDataMgr.TownsDoor.GetRowByIndex(_TriggerID);
            if (row != null)
            {
                int type = (int)row.GetRowField(ExlField_TownsDoor.DoorType);
                if (type == 1)
                {
                    theMgr.MainPlayer._moveMgr.Stand();
                    EnterBattle_bw();
                }
                else if (type == 0)
                {
                    int TownID1 = (int)row.GetRowField(ExlField_TownsDoor.TownsID1);
                    int TownID2 = (int)row.GetRowField(ExlField_TownsDoor.TownsID2);
                    // Only TownsID2 is used as the destination.
                    int TownID = TownID2;
                    ExlRow_bw TownRow = ExlDataMgr.Towns.GetRowByIndex(TownID);

                    if (TownRow != null)
                    {
                        int lvlLock = (int)TownRow.GetRowField(ExlField_Towns.LvLock);

                        if (Game.ClientRoleInfo.role_level >= lvlLock)
                        {
                            if (TransSuccess_bw(TownID))
                            {
                            }
                        }
                        else
                        {
                            string lvl_text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_1005), lvlLock);
                            // The level-lock text is wrapped in red colour markup and sent on the
                            // system channel.
                            Game.MonitorPromptCenter_bw(0,string.Format("{0}[ff0000]{1}[-]",ExlDataMgr.GetText(GCGameText_bw.GC_Text_8017),lvl_text),(int)CHAT_ChannelType.SYSTEM);
                        }
                    }
                }
            }
        }
    }

    void Awake()
    {
        // Caches the renderer early so that UpdateDepthLevel_bw does not need to look it up.
        _SpriteRender = this.GetComponent<EasyMotion2D.SpriteRenderer>();
    }
}
