/*
 * Manages tower-climbing progress. Init builds floor rows from the tower table into m_TowerDict,
 * grouped by tower type, and seeds progress for type 1000. Most other methods index m_TowerDict
 * directly, so Init must run first. OnUpdateData replaces m_PassedTowers with server progress and
 * picks the highest tower type. OnTowerOutScene, OnTowerHangeEnd and OnTowerRefresh move
 * CurrentFloor and m_currentTowerInfo forward and then call Game.MonitorTowerUpdate_bw.
 * GetShowTowerPointList builds one page of floors, their lock flags and their screen positions for
 * the tower UI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using socket_struct;

public class TowerManager_bw
{
    public int CurrentFloor
    {
        get
        {
            return m_current_floor;
        }
        set
        {
            m_current_floor = value;
        }
    }
    /// <summary>
    /// Tower type currently shown; 1000 is the type that Init seeds.
    /// </summary>
    private int m_curBattleType = 1000;
    public int curBattleType
    {
        get
        {
            return m_curBattleType;
        }
        set
        {
            m_curBattleType = value;
        }
    }
    private int m_current_floor = 1;
    public int m_firstShowFloor = 1;
    public int m_current_floorInPage = 1;
    private string m_UIName = "TowerUI";
    /// <summary>
    /// Highest tower type that OnTowerPassed steps up to.
    /// </summary>
    private int m_EndBattle = 1006;

    public const float CONST_HANGETICK = 1.5f;

    public bool m_bInHange = false;

    public int m_topFloorInPage = 1;
    public int m_maxPassFloor = 1;

    public St_Tower m_currentTowerInfo;

    /// <summary>
    /// Progress for each tower type, keyed by StructTowerAttr.level. A current_floor of -1 means
    /// there is no next floor to climb.
    /// </summary>
    public Dictionary<int,StructTowerAttr> m_PassedTowers = new Dictionary<int,StructTowerAttr>();

	//爬塔类型 镇妖楼未激活爬塔类型

	public int m_TopBattleType ;
	/// <summary>
	/// Highest tower type reached and the floor progress in it; OnTowerOutScene moves these
	/// forward.
	/// </summary>
	public int m_TopFloorId ;

    private ArrayList mTowerList = new ArrayList();
    
    public ArrayList TowerList
    {
        get { return mTowerList; }
    }

	private List<St_Tower> m_floorList = new List<St_Tower>();

	public List<St_Tower> FloorList { 
		get { return m_floorList; } 
		set{m_floorList = value;} 
	}


	public bool m_InSweep;	//用来表示进度条正在读条
	public bool m_CanSweep;
	
	/// <summary>
	/// 用来存放当前页面的关卡状态。1表示未通关，0表示已通关
	/// </summary>
	public List<int> m_lockNodeList = new List<int>();



    /// <summary>
    /// Floor rows grouped by tower type, filled by Init.
    /// </summary>
    public Dictionary<int, List<St_Tower>> m_TowerDict;

    //镇妖楼是否初始化
    public bool m_bInit;
    //构造
    public TowerManager_bw()
    {

    }

	/// <summary>
	/// Builds a flag for each listed floor: 1 if it is above max_floor of curBattleType, 0
	/// otherwise. Example: max_floor 5 with floors [4,5,6] gives [0,0,1].
	/// </summary>
	void GetLockList(List<int> nodelist)
	{
		List<int> lockNodeList = new List<int>();
		foreach (int mNode in nodelist) 
		{
			if(mNode > m_PassedTowers[curBattleType].max_floor)
			{
					//没有通关
					lockNodeList.Add(1);
			}
			else 
			{
					lockNodeList.Add(0);
			}
		}
		
		m_lockNodeList = lockNodeList;
	}
    
	/// <summary>
	/// 获取一个对应关卡的
	/// </summary>
	/// <param name="battleId"></param>
	/// <param name="floorId"></param>
	/// <returns></returns>
	St_Tower GetFloor(int battleId, int floorId)
	{
		// Linear search through the type's floors; returns null when the floor number is not
		// found.
		foreach (St_Tower t in m_TowerDict[battleId])
		{
			if (t.floorId == floorId)
			{
				return t;
			}
		}
		
		return null;
    }

	public void OnUpdateData ( S2CStructTowerInfo info )
	{
		List<StructTowerAttr> towerAttrArr = info.towerAttrs;
        // Progress is rebuilt from the server list, so the entry seeded by Init is dropped.
        m_PassedTowers.Clear();
        // The server list must not be empty.
        StructTowerAttr lastTowerinfo = towerAttrArr[0];//最高层的塔基本信息
        foreach (StructTowerAttr towerItem in towerAttrArr)
        {
			if(towerItem.current_floor == -1)
			{
				towerItem.current_floor = -1;
			}
			else
			{
				// Server values are battle ids, and GetFloorByBattleId turns them into floor
				// numbers. A current_floor of -1 (no next floor) is kept as it is.
				towerItem.current_floor = GetFloorByBattleId(towerItem.level,towerItem.current_floor);
			}
			towerItem.max_floor = GetFloorByBattleId(towerItem.level,towerItem.max_floor);

            // Keeps the highest level; because the test is >=, a later entry with an equal level
            // wins.
            if (towerItem.level >= lastTowerinfo.level)
            {
                lastTowerinfo = towerItem;
            }
            // Add throws if the same level appears twice.
            m_PassedTowers.Add(towerItem.level, towerItem);
        }
		
        curBattleType = lastTowerinfo.level;//最高层的塔level类型是什么 进哪个塔
		
		m_TopBattleType = lastTowerinfo.level;
		
		m_TopFloorId = lastTowerinfo.max_floor;
        
        // When there is no next floor, the tower's top floor is used instead.
        m_currentTowerInfo = GetFloor(curBattleType, lastTowerinfo.current_floor == -1 ? GetFloorByBattleId(curBattleType, -1) : lastTowerinfo.current_floor);

        Game.MonitorTowerUpdate_bw();
	}
	/// <summary>
	/// 爬塔成功
	/// </summary>
	public void OnTowerOutScene()
	{
        //当前最高楼层+1
        m_TopFloorId++;
        //如果这座塔已经通完
        if (m_TopFloorId >= m_currentTowerInfo.topFloor)
        {
            // Reaching the top floor moves play to the next tower type. Example: with topFloor 30,
            // m_TopFloorId goes from 29 to 30, so this branch runs.
            CurrentFloor = 1;
            m_TopFloorId = 1;

            m_TopBattleType++;
            // Beyond the last type, 1006, the player stays on the final tower's top floor with no
            // next floor.
            if (m_TopBattleType >  1006) //末尾塔判断
            {
                m_TopBattleType = 1006;//最高塔类型
                CurrentFloor = m_currentTowerInfo.topFloor;
                m_TopFloorId = m_currentTowerInfo.topFloor;
                m_PassedTowers[m_curBattleType].current_floor = -1;//无下一层
                m_PassedTowers[m_curBattleType].max_floor = CurrentFloor;
            }
            else
            {
                curBattleType++;//自动跳到后面的塔界面//修改层数为1
                CurrentFloor = 1;
                StructTowerAttr sat = new StructTowerAttr();
                sat.current_floor = CurrentFloor;
                sat.level = curBattleType;
                sat.max_floor = CurrentFloor-1;
				
				
                // The new entry starts at floor 1 with nothing passed. Add throws if this type
                // already has an entry.
                m_PassedTowers.Add(sat.level,sat);
				
                m_currentTowerInfo = FindCurrentTower();
            }
        }
        else
        {
            // The floor goes up by one and is capped at the top floor; the recorded max becomes
            // the floor just cleared.
            CurrentFloor++;//加一层
			
            //CurrentFloor表示当前层
            if (CurrentFloor > m_currentTowerInfo.topFloor)//如果当前层数大于最高层 当前层==最高层
            {
                CurrentFloor = m_currentTowerInfo.topFloor;
            }
            m_currentTowerInfo = FindCurrentTower();
			
			
			
            m_PassedTowers[m_curBattleType].current_floor = CurrentFloor;//当前层(当前塔类型)
            m_PassedTowers[m_curBattleType].max_floor = CurrentFloor - 1;//最高层数(当前塔类型)
        }
        Game.MonitorTowerUpdate_bw();
	}
	/// <summary>
	/// 挂机状态结束
	/// </summary>
	public void OnTowerHangeEnd()
	{
        // An auto-battled floor is done. Going past the top floor caps the floor at the recorded
        // max, marks that there is no next floor and stops hanging.
        CurrentFloor++;
        
        m_PassedTowers[m_curBattleType].current_floor = CurrentFloor;
        if(CurrentFloor > m_currentTowerInfo.topFloor)
        {
            if (CurrentFloor > m_PassedTowers[curBattleType].max_floor)
            {
                CurrentFloor = m_PassedTowers[curBattleType].max_floor;
                m_PassedTowers[curBattleType].current_floor = -1;
            }
            m_bInHange = false;
        }
        
        m_currentTowerInfo = FindCurrentTower();
		Game.MonitorTowerUpdate_bw();
	}
	/// <summary>
	/// 刷新
	/// </summary>
	public void OnTowerRefresh()
	{
		CurrentFloor = 1;
        // Each refresh goes back to floor 1 and uses one VIP refresh.
        Game.VipMgr.TowerRefreshCount--;
        m_PassedTowers[m_curBattleType].current_floor = CurrentFloor;
        m_currentTowerInfo = FindCurrentTower();


        Game.MonitorTowerUpdate_bw();
	}
    /// <summary>
    /// 界面管理
    /// </summary>
	public void LoadTowerUI()
	{
		if (!string.IsNullOrEmpty(this.m_UIName))
		{
			Singleton<Game>.Instance.LoadSceneLevelAsync_bw( this.m_UIName, GameClientStatus_bw.E_CS_Tower );
		}
	}
	//设置当前层
	public void FindeCurrentFloorByType(int type)
	{
        // A current_floor of -1 maps to the top floor of that type.
        if (m_PassedTowers[type].current_floor == -1)
        {
            CurrentFloor = GetFloorByBattleId(type , -1);
        }
        else
        {
            CurrentFloor = m_PassedTowers[type].current_floor;
        }
		
	}

    public void Init()
    {
        m_TowerDict = new Dictionary<int, List<St_Tower>>();
        
        // Each table row is one floor; null rows are skipped.
        for (int i = 0; i < ExlDataMgr.Tower.GetRowCount(); i++)
        {
            ExlRow_bw tempRow = ExlDataMgr.Tower.GetRowByNum(i);
             
            if (tempRow == null)
                continue;
            St_Tower towerInfo = new St_Tower();
			
			towerInfo.BattleType = (int)tempRow.GetRowField(ExlField_Tower.TownsType);
			towerInfo.battleId = (int)tempRow.GetRowField(ExlField_Tower.Copy);
            towerInfo.floorId = (int)tempRow.GetRowField(ExlField_Tower.Layer);
            towerInfo.Pos_X = (int)tempRow.GetRowField(ExlField_Tower.Pos_X);
            towerInfo.Pos_Y = (int)tempRow.GetRowField(ExlField_Tower.Pos_Y);
			towerInfo.Name = ExlField_Chapters.GetBattleNameById(towerInfo.BattleType);
            
            
            towerInfo.floorName = (string)ExlField_GameCopy.TowerDId(towerInfo.battleId).GetRowField(ExlField_GameCopy.CopyName);

            towerInfo.monster = (string)tempRow.GetRowField(ExlField_Tower.Monster);
            towerInfo.bPass = false;
            towerInfo.LvLock = ExlField_GameCopy.LvLocksz(towerInfo.battleId);

            towerInfo.topFloor = ExlField_Tower.GetTopFloor(towerInfo.BattleType);
				// Reward columns are read relative to each rewardtypes index: the type is at the
				// index, the value at +1 and a count at +2. Any failure is swallowed, which leaves
				// item, exp or both at their empty default.
				try
				{
					ExlRow_bw tagertRow = ExlField_GameCopy.TowerDId(towerInfo.battleId);
					//读取掉落道具
					object param1 = tagertRow.GetRowField(ExlField_GameCopy.rewardtypes[0] + 1);
					int type = (int)tagertRow.GetRowField(ExlField_GameCopy.rewardtypes[0]);
					int param2 = (int)tagertRow.GetRowField(ExlField_GameCopy.rewardtypes[0] + 2);
					
					towerInfo.item = BuildStrByType(type, param1, param2);
					//读取经验
					type = (int)tagertRow.GetRowField(ExlField_GameCopy.rewardtypes[1]);
					param1 = tagertRow.GetRowField(ExlField_GameCopy.rewardtypes[1] + 1);
					param2 = (int)tagertRow.GetRowField(ExlField_GameCopy.rewardtypes[1] + 2);
					
					towerInfo.exp = BuildStrByType(type, param1, param2);
					
				}
                catch (Exception)
				{
                }
            if (m_TowerDict.ContainsKey(towerInfo.BattleType))
            {
                m_TowerDict[towerInfo.BattleType].Add(towerInfo);
            }
            else
            {
                List<St_Tower> tempTowerList = new List<St_Tower>();
                tempTowerList.Add(towerInfo);
                m_TowerDict.Add(towerInfo.BattleType, tempTowerList);
            }
        }
        // Seeds progress with type 1000 at floor 1, so lookups work before server data arrives.
        StructTowerAttr lastTowerinfo = new StructTowerAttr();
        lastTowerinfo.current_floor = 1;
        lastTowerinfo.level = 1000;
        lastTowerinfo.max_floor = 1;
        curBattleType = lastTowerinfo.level;
        m_PassedTowers.Add(1000, lastTowerinfo);
        m_currentTowerInfo = FindCurrentTower();
    }
    //获取当前塔 楼层的位置，当id=-1时候表示最高楼层
    public int GetFloorByBattleId(int type,int id)
    {
        int floorId = 0;
        // -1 asks for the highest floorId of the type (0 if the type has no floors). Any other
        // value is matched against battleId, and 0 is returned when nothing matches.
        if (id == -1)
        {
            foreach (St_Tower item in m_TowerDict[type])//当id=-1,foreach当前塔id中的所有层，返回当前层最高
            {
                if (item.floorId >= floorId)
                {
                    floorId = item.floorId;
                }
            }
            return floorId;
        }
        foreach (St_Tower item in m_TowerDict[type])
        {
            if (item.battleId == id)
            {
                return item.floorId;
            }
        }
        return 0;
    }

    /// <summary>
    /// The reward type code picks a label by text id and appends the value. Type 3 gives an item
    /// name with a count, such as "namex2". An unknown type returns an empty string.
    /// </summary>
    public static string BuildStrByType(int type, object param1, int param2)
    {
        string strDesc = string.Empty;
        if (type == 1)
        {
			strDesc = ExlDataMgr.GetText(3003) + ":" + param1.ToString();
        }
        else if (type == 2)
        {
			strDesc = ExlDataMgr.GetText(3004) + ":" + param1.ToString();//游戏币
        }
		else if (type == 4)
        {
			strDesc = ExlDataMgr.GetText(3005) + ":" + param1.ToString();//经验
	    }
		else if (type == 3)
		{
			strDesc = (string)ExlDataMgr.Item.GetField((int)param1, ExlField_Item.ItemName) + "x" + param2;
		}
		else if (type == 5)
		{
			strDesc = ExlDataMgr.GetText(4031) + ":" + param1.ToString();//战绩
		}
		else if (type == 6)
		{
			strDesc = ExlDataMgr.GetText(7006) + ":" + param1.ToString();
		}
		else if (type == 7)
		{
			strDesc = ExlDataMgr.GetText(6005) + ":" + param1.ToString();
		}
		else if (type == 8)
		{
			strDesc = ExlDataMgr.GetText(43) + ":" + param1.ToString();
		}
        return strDesc;
    }
    //根据获取当前层数
    public St_Tower FindCurrentTower()
    {
        // Returns null when CurrentFloor has no row in the current type.
        foreach (St_Tower item in m_TowerDict[curBattleType])
        {
            if (item.floorId == CurrentFloor)
            {
                return item;
            }
        }
        return null;
    }

	public void OnTowerPassed(int battleType, int floorId)
	{
		// Marks the matching floor as passed; if it is below the top floor, CurrentFloor moves to
		// the next floor.
		List<St_Tower> toweList = m_TowerDict[battleType];
		int towerSize = toweList.Count;
		for (int i = 0; i< towerSize; i++)
		{
			if (toweList[i].floorId == floorId)
			{
				toweList[i].bPass = true;

				if (toweList[i].topFloor > floorId)
				{
					CurrentFloor = floorId + 1;

                    if (CurrentFloor > toweList[i].topFloor)
                    {
                        if (curBattleType < m_EndBattle)//这时如果进度小于最大进度，
                        {
                            curBattleType++;//+1
                            CurrentFloor = 1;
                        }
                        CurrentFloor = toweList[i].topFloor;
                    }
                }
			}
		}
	}
    /// <summary>
	/// 获取那一页应该显示的塔的位置
    /// </summary>
	public List<int> GetShowTowerPointList(int battleId)
	{
        //确定当前层位置
		FindeCurrentFloorByType(battleId);
	    
		List<int> PointShowList = new List<int>();
		// On the first page floor 1 is listed twice, for example [1,1,2,...,8], so each floor's
		// index equals its number. The check further down uses this duplicate to recognise the
		// first page.
		if (CurrentFloor < 8)
		{
			int nTowerCount = 8 ;
			if (m_TowerDict[battleId].Count < 8)
			{
				nTowerCount = m_TowerDict[battleId].Count;
			}
			PointShowList.Add(1);
			for (int i = 0; i < nTowerCount; i++)
			{
				PointShowList.Add(i + 1);
			}
			m_current_floorInPage = CurrentFloor;

			m_topFloorInPage = 8;
		}
		else
		{
			// Later pages start at a multiple of 7 and span 9 floors, so neighbouring pages share
			// two floors. Example: CurrentFloor 10 gives 10 % 7 = 3, which shows floors 7 to 15
			// with the current floor at index 3. CurrentFloor 14 gives 0, which is treated as 7
			// and shows the same floors.
			int floor = CurrentFloor % 7;
			if (floor == 0)
			{
				floor = 7;
			}
			for (int i = 0; i < 9; i++)
			{
				// Floors above the tower's top floor are left out of the page.
				if (CurrentFloor - floor + i <= m_TowerDict[battleId][0].topFloor)
				{
					PointShowList.Add(CurrentFloor - floor + i);
					if (CurrentFloor - floor + i == CurrentFloor)
					{
						m_current_floorInPage = i;
					}
				}
				else
				{
					m_topFloorInPage = i;
				}
			}
		}
		GetLockList(PointShowList);

        m_firstShowFloor = PointShowList[0];
        m_floorList.Clear();

        
        
        List<int> PointList = new List<int>();

        //第一页的情况 特殊处理
        if (PointShowList[0] == PointShowList[1])
        {

            St_Tower tempTowerInfo = GetFloor(battleId, PointShowList[0]);
            int pos = 0;
            m_floorList.Add(tempTowerInfo);

            for (int i = 1 ; i < PointShowList.Count ; i++)
            {
				tempTowerInfo = GetFloor(battleId, PointShowList[i]);

                // The screen position grows by 5 per index from the floor's Pos_X; for example,
                // Pos_X 10 at index 2 gives 19.
                pos = tempTowerInfo.Pos_X + i * 5 -1;
                PointList.Add(pos);
                m_floorList.Add(tempTowerInfo);
            }
            // The duplicated first floor gets the first position again, and sorting puts it in
            // order with the rest, so PointList ends up the same length as m_floorList.
            PointList.Add(PointList[0]);
            PointList.Sort();
        }
        else//其他页的节点位置
        {
		for (int i = 0; i < PointShowList.Count; i++)
        {
            St_Tower tempTowerInfo = GetFloor(battleId, PointShowList[i]);
            int pos = tempTowerInfo.Pos_X + i * 5 -1;
            PointList.Add(pos);
            m_floorList.Add(tempTowerInfo);
        }
	    }
		return PointList;
	}


}


/// <summary>
/// One floor row of a tower, built by Init from the tower table and the copy table.
/// </summary>
public class St_Tower
{
    public int Id = 0;
    public bool bPass = false;
    public int LvLock = 1;
    public string Name = string.Empty;
    public int Pos_X = 1;
    public int Pos_Y = 1;

	public int BattleType = 1;

	public int floorId = 1;
    public string monster = string.Empty;
	public int battleId = 1000;
	public int topFloor = 1;

	public string item = string.Empty;
	public string exp = string.Empty;

	public string floorName = string.Empty;
	
}
