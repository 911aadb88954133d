/*
 * Drives a paged map screen for the battles of one CopyType. Awake picks the type and the current
 * battle, either from the active guide copy or from the last battle. CreateBattleUI then rebuilds
 * one slider page per opened battle of that type and loads a map only on the current one.
 * TurnBattlePage jumps the slider to that battle. OnTurnStop, MapBefore and MapNext keep
 * _currentBattleId and the prev/next buttons in step as the user pages. SelectCopyType is static,
 * so its value outlives this component.
 */
using UnityEngine;
using System.Collections.Generic;


public class BattleUIMain_bw : MonoBehaviour
{
 
    public GameObject _battleUIPrefab;
    public GameObject _battleBtnBefore;
    public GameObject _battleBtnNext;

    public BattleCrossUI_bw _battleCrossUI;
    public UIPanel _battleUIParent;
    public UIPageSliderMgr_bw _pageSliderMgr;

    /// <summary>
    /// Pages in creation order; OnTurnStop uses the slider's page index directly as an index into
    /// this list.
    /// </summary>
    private List<BattleUI> _battleUIList = new List<BattleUI>();
    private int _currentBattleId = -1;

    private string _BattleMapTex = "Textures/UI/SimpleTexture/PvpBgTex";
    
    //level map type
    public static CopyType SelectCopyType = CopyType.OrdinaryCopy;

    /// <summary>
    /// Prev/next are enabled only when the battle id minus or plus one is opened. For example, on
    /// battle 5 the code tests 4 and 6.
    /// </summary>
    public void OnTurnStop(int index)
    {
        BattleUI battle = _battleUIList[index];
        _currentBattleId = battle.mBattleID;
        _battleBtnBefore.GetComponentInChildren<UIImageButton>().enable = Game.BattleSysMgr.IfBattleOpened_bw(_currentBattleId - 1);
        _battleBtnNext.GetComponentInChildren<UIImageButton>().enable = Game.BattleSysMgr.IfBattleOpened_bw(_currentBattleId + 1);
        Game.BattleSysMgr.UpdateSceneStar = -1;
        if (_battleCrossUI != null)
        {
            _battleCrossUI.mBattleName.text = (string)ExlDataMgr.Chapters.GetField(_currentBattleId,ExlField_Chapters.ChaptersName);
        }
    }

    public void MapBefore()
    {
        // Steps by battle id, not by page; the slider moves only if a page with the new id is in
        // _battleUIList.
        if (Game.BattleSysMgr.IfBattleOpened_bw(_currentBattleId - 1))
        {
            _currentBattleId--;
            for (int index = 0; index < _battleUIList.Count; index++)
            {
                if (_battleUIList[index].mBattleID == _currentBattleId)
                {
                    _pageSliderMgr.SimulatorOnClickTurnPageWithoutButton(index);
                    break;
                }
            }
        }
    }

    void OnDisable()
    {
        // Clearing GuideCopy makes the next Awake and SetCurrentBattleId skip the guide path.
        Game.BattleSysMgr.GuideCopy = -1;
        Game.BattleSysMgr.UpdateSceneStar = -1;
    }
    void OnDestroy()
    {
		// Releases the material cached for the map background texture path.
		Singleton<MaterialRenderMgr_bw>.Instance.RemoveTextureMaterial_bw(_BattleMapTex);
    }
    public void MapNext()
    {
        // Mirrors MapBefore with the battle id plus one.
        if (Game.BattleSysMgr.IfBattleOpened_bw(_currentBattleId + 1))
        {
            _currentBattleId++;
            for (int index = 0; index < _battleUIList.Count; index++)
            {
                if (_battleUIList[index].mBattleID == _currentBattleId)
                {
                    _pageSliderMgr.SimulatorOnClickTurnPageWithoutButton(index);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// With a guide copy and TurnCurrentBattle set, the guide copy's battle becomes current. The
    /// result is false if that id is outside the selected type's range, which is the same test as
    /// in CreateBattleUI. Otherwise the stored last id for the selected type is used and the result
    /// is true.
    /// </summary>
    private bool SetCurrentBattleId(bool TurnCurrentBattle = true)
    {
        if (Game.BattleSysMgr.GuideCopy != -1 && TurnCurrentBattle)//for guide level the last one level is current one.
        {
            _currentBattleId = (int)ExlDataMgr.GameCopy.GetField(Game.BattleSysMgr.GuideCopy, ExlField_GameCopy.TownsType);
            if ((SelectCopyType == CopyType.OrdinaryCopy && _currentBattleId >= 100) ||
                (SelectCopyType == CopyType.EliteCopy && (_currentBattleId < 100 || _currentBattleId >= 2000)) ||
                (SelectCopyType == CopyType.ActivityCopy && _currentBattleId < 2000))
            {
                // not current battle type, so stop this action.
                return false; 
            }else
                return true;
        }
        if (SelectCopyType == CopyType.OrdinaryCopy)
        {
            _currentBattleId = Game.BattleSysMgr.LastBattleId;
        }
        else if (SelectCopyType == CopyType.EliteCopy)
        {
            _currentBattleId = Game.BattleSysMgr.LastEliteBattleId;
        }
        else if (SelectCopyType == CopyType.ActivityCopy)
        {
            _currentBattleId = Game.BattleSysMgr.ActivityBattleId;
        }
        return true;
    }
    Vector4 SetPanelClip_bw()
    {
        Vector4 clip = _battleUIParent.clipRange;
        float baseScreenRatio = 1.5f;

        // Widens the clip on screens wider than 3:2. Example: 1920x1080 has ratio 1.778, so z =
        // 960 * 1.185 + 2 ≈ 1139.8. 1024x768 (ratio 1.333) keeps 962, which is also the value at
        // exactly 1.5.
        float fCurScreenRatio = (float)Screen.width / Screen.height;

        if (fCurScreenRatio >= baseScreenRatio)
        {
            clip.z = 960 * (fCurScreenRatio / baseScreenRatio) + 2;
        }
        else
            clip.z = 962;
        _battleUIParent.clipRange = clip;
        return clip;
    }
    void TurnBattlePage(bool TurnCurrentBattle = true)
    {
        // Logs and returns without paging when the guide battle belongs to another type.
        if (!SetCurrentBattleId(TurnCurrentBattle))
        {
            Debug.Log("Current battle id is not current battle type");
            return;
        }

        int battleIndex = 0;
        bool findBattle = false;
        foreach (BattleUI battle in _battleUIList)
        {
            if (battle.mBattleID == _currentBattleId)
            {
                _pageSliderMgr.SimulatorOnClickTurnPageImmediately(battleIndex);
                findBattle = true;
                break; // find battle
            }
            battleIndex++; // not the current battle id
        }
        // If no page has the current id, the last page is shown; an empty list turns nothing.
        if (_battleUIList != null && _battleUIList.Count != 0)
            if (!findBattle)
            {
                _pageSliderMgr.SimulatorOnClickTurnPageImmediately(_battleUIList.Count - 1);
            }
    }
    void Awake()
    {
        if (Game.BattleSysMgr.GuideCopy != -1)//for guide level
        {
            _currentBattleId = (int)ExlDataMgr.GameCopy.GetField(Game.BattleSysMgr.GuideCopy, ExlField_GameCopy.TownsType);
            // The guide battle id picks the type: below 100 is ordinary, 100 to 199 is elite, and
            // 2000 and up is activity. Ids from 200 to 1999 match no branch and leave the static
            // SelectCopyType as it was.
            if (_currentBattleId < 100)
            {
                SelectCopyType = CopyType.OrdinaryCopy;
            }
            else if (_currentBattleId >= 100 && _currentBattleId < 200)
            {
                SelectCopyType = CopyType.EliteCopy;
            }
            else if(_currentBattleId >=2000)
            {
                SelectCopyType = CopyType.ActivityCopy;
            }
        }
        else
        {
            _currentBattleId = Game.BattleSysMgr.LastBattleId;
            SelectCopyType = CopyType.OrdinaryCopy;
        }
        CreateBattleUI(SelectCopyType);
    }
    public void CreateBattleUI(CopyType normalBattle,bool TurnCurrentBattle = true)
    {
        // The old pages are destroyed before SelectCopyType changes, so the rebuild starts from an
        // empty slider.
        EmptyBattleList_bw();
        SelectCopyType = normalBattle;

        // The return value is not checked here; TurnBattlePage calls this again and stops on
        // false.
        SetCurrentBattleId(TurnCurrentBattle);
        Vector4 buiClip = SetPanelClip_bw();

        foreach (int battleId in Game.BattleSysMgr.OpenedBattleList)
        {

            // Keeps only battles in the type's range: ordinary is below 100, elite is 100 to 1999,
            // and activity is 2000 and up.
            if ((normalBattle == CopyType.OrdinaryCopy && battleId >= 100) ||
                (normalBattle == CopyType.EliteCopy && (battleId < 100 || battleId >= 2000)) || 
                (normalBattle == CopyType.ActivityCopy && battleId < 2000))
            {
                // not current battle type, so stop this action.
                continue; 
            }
            // The page width is the clip's z from SetPanelClip_bw, truncated to int, e.g. 1139 for
            // 1139.8.
            GameObject battleui = UIPageSliderTools_bw.AddGameBattleMapOnePage(_pageSliderMgr, _battleUIPrefab, (int)buiClip.z);

            BattleUI battleUI = battleui.GetComponent<BattleUI>();
            battleUI.mBattleID = battleId;
            
            battleUI.TreasureUI = _battleCrossUI;

            // Only the current battle's page loads its map; the others get just their id and
            // TreasureUI.
            if (_currentBattleId == battleId)
            {
                if (normalBattle == CopyType.OrdinaryCopy)
                {
                    battleUI.LoadMap();
                }
                else if (normalBattle == CopyType.EliteCopy)
                {
                    battleUI.LoadEliteMap(CopyType.EliteCopy);
                }
                else if (normalBattle == CopyType.ActivityCopy)
                {
                    battleUI.LoadEliteMap(CopyType.ActivityCopy);
                }
            }
            _battleUIList.Add(battleUI);      
        }

        // The chapter title starts with the first page's battle; OnTurnStop updates it once paging
        // stops.
        if (_battleUIList.Count > 0)
        {
            if (_battleCrossUI != null)
            {
                _battleCrossUI.mBattleName.text = (string)ExlDataMgr.Chapters.GetField(_battleUIList[0].mBattleID, ExlField_Chapters.ChaptersName);
            }
        }
        else if (normalBattle == CopyType.EliteCopy)
        {
            // With no opened elite battle, a placeholder page with id 100 shows an empty elite
            // map. It is kept out of _battleUIList, so TurnBattlePage, MapBefore and MapNext do
            // not look it up.
            GameObject battleui = UIPageSliderTools_bw.AddGameBattleMapOnePage(_pageSliderMgr, _battleUIPrefab, (int)buiClip.z);
            BattleUI battleUI = battleui.GetComponent<BattleUI>();
            battleUI.mBattleID = 100;
            battleUI.TreasureUI = _battleCrossUI;

            battleUI.LoadEmptyEliteMap();
        }
        
        TurnBattlePage(TurnCurrentBattle);
    }
        
    void EmptyBattleList_bw()
    {
        if (_battleUIList != null && _battleUIList.Count > 0)
        {
            foreach (BattleUI battleUI in _battleUIList)
            {
                Destroy(battleUI.gameObject);
                Debug.Log("******************GameObject.Destroy = ");
            }
            _battleUIList.Clear();
        }
        // The slider is reset even when the list was already empty.
        _pageSliderMgr.OnReset();
    }
}
