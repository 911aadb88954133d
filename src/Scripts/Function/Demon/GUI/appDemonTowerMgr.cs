/*
 * Draws the floor path for the selected tower battle type. Awake caches a 9-by-5 grid of scene
 * objects named point<row><col>, and TowerMgr supplies which grid cells hold the floors to draw.
 * The manager lights those cells, stretches line sprites between consecutive cells, places floor
 * names beside them and tweens the player's head to the current floor. OnUpdateData is the entry
 * point after a tower update or a map button click: it hides the old cells, recomputes TowerMgr's
 * current tower, sweep flag and cell list through GetNodeList, picks Sweep or Challenge on
 * appDemonMain, and redraws. When the head tween ends, its callback forwards to
 * appDemonMain.DoHange.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class STOWERNODE : MonoBehaviour
{
    public int index;
    public int x;
    public int y;
    public String posTxt = String.Empty;
    public STOWERNODE(int id, int xx, int yy)
    {
        index = 0;
        x = xx;
        y = yy;
    }
}
 

public class appDemonTowerMgr : MonoBehaviour {
    public GameObject[] m_cells;
    /// <summary>
    /// Grid cell indices (row * 5 + col into m_cells) of the floors to draw, in path order.
    /// reposLine, ReposNameTxt, ReposHead and SetLocked all index into it in that order.
    /// </summary>
    List<int> m_showPointArray;

    public Transform[] m_lines;
    public UILabel[] m_NodeName;
    public int m_PageNum;
    public appDemonMain m_mainUI;

    public UITexture m_head;
    // Use this for initialization
	void Start () {
        // Label 0 is hidden here, and ReposNameTxt hides it again after every layout.
        m_NodeName[0].gameObject.SetActiveRecursively(false);
				
				// The head image comes from the role table row chosen by profession.
				SetPlayerHeadImg_bw(GetPlayImgString(Game.ClientRoleInfo.profession));
    }

public void SetPlayerHeadImg_bw(string name)									
    {
        // The texture is loaded with an as-cast, so a missing or non-texture asset sets the main
        // texture to null.
        if (m_head != null) m_head.material.mainTexture = Resources.Load(name) as Texture;
    }

    void Awake()
    {
        // Cell i * 5 + j is the object named point{i}{j}; for example, point23 lands at index 13.
        // Objects that are not found leave a null slot, and found cells start hidden.
        m_cells = new GameObject[45];
        for (int i = 0; i < 9; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                GameObject obj = GameObject.Find("point" + i.ToString() + j.ToString());
                if (obj)
                {
                    obj.SetActiveRecursively(false);
                    m_cells[i * 5 + j] = obj;
                }
            }
        }
        //应显示的层列表               

        try
        {
            // The first layout uses battle type 1000. If TowerMgr throws, the list stays empty and
            // nothing is drawn.
            m_showPointArray = Game.TowerMgr.GetShowTowerPointList((int)(1000));
        }
        catch (Exception)
        {
            m_showPointArray = new List<int>();
        }
        SetCurNodeVisible(true);
        reposLine();
        ReposNameTxt();
        ReposHead();


    }

    private void SetCurNodeVisible(bool show)
    {
        foreach (int index in m_showPointArray)
        {
            m_cells[index].gameObject.SetActiveRecursively(show);
        }
    }

    /// <summary>
    /// 生成节点列表
    /// </summary>
    List<STOWERNODE> GetNodeList(int type)
    {
        // The real work is done on TowerMgr, and the returned list is always empty. It makes type
        // the current battle type, resolves that type's current floor and tower, and sets
        // m_CanSweep only when the current floor does not exceed max_floor and current_floor is
        // not -1. A current_floor of -1 disables Challenge and Sweep. It then replaces the cell
        // list and sets m_PageNum to CurrentFloor / 5; for example, floor 12 gives page 2.
        List<STOWERNODE> alNode = new List<STOWERNODE>();
        Game.TowerMgr.curBattleType = type;
        Game.TowerMgr.FindeCurrentFloorByType(type);
        Game.TowerMgr.m_currentTowerInfo = Game.TowerMgr.FindCurrentTower();
        if (Game.TowerMgr.CurrentFloor <= Game.TowerMgr.m_PassedTowers[type].max_floor)
        {
            if (Game.TowerMgr.m_PassedTowers[type].current_floor != -1)
            {
                Game.TowerMgr.m_CanSweep = true;
            }
            else {
                Game.TowerMgr.m_CanSweep = false;
            }
        }
        else
        {
            Game.TowerMgr.m_CanSweep = false;
        }

        if (Game.TowerMgr.m_PassedTowers[type].current_floor == -1)
        {
            m_mainUI.m_btnSweep.enable = false ; 
            m_mainUI.m_btnChallenge.enable = false ;
        }
        else
        {
            m_mainUI.m_btnChallenge.enable = true;
        }


        m_showPointArray.Clear();
        //抽出当前和后继节点的位置列表
       
        m_showPointArray = Game.TowerMgr.GetShowTowerPointList(type);

        m_PageNum = Game.TowerMgr.CurrentFloor / 5 ;
	
        return alNode;
    }

    int GetCurrentNodeId(int type)
    {
        return 0;
    }
    public void reposLine()
    {
        // N visible cells need N - 1 lines: every line is hidden, then line i joins cell i to cell
        // i + 1. m_lines must hold at least N - 1 entries.
        int maxLine = m_showPointArray.Count - 1;
        // Guards the empty list, where Count - 1 would be -1.
        if ( maxLine < 0 ) maxLine = 0;
       
        foreach (Transform trans in m_lines)
        {
            trans.gameObject.SetActiveRecursively(false);
        }
        for (int i = 0; i < maxLine; i++)
        {
            m_lines[i].gameObject.SetActiveRecursively(true);
            int j = i + 1;
            GameObject srcObj = m_cells[m_showPointArray[i]];
            GameObject decObj = m_cells[m_showPointArray[j]];
            this.computeLineRPS(i, srcObj.transform.localPosition, decObj.transform.localPosition);
        }
    }

    private void ReposNameTxt()
    {
        foreach (UILabel label in m_NodeName)
        {
            label.gameObject.SetActiveRecursively(false);
        }
        int i=0;
        foreach ( int index in m_showPointArray)
        {
            Vector3 m_NPosTemp = m_cells[index].transform.localPosition;
            // Each label is shifted 60 units sideways by column: columns 0 and 3 to the right,
            // columns 1, 2 and 4 to the left. For example, cell 13 is in column 3, so its label
            // moves by +60.
            int colindex =  index%5;
            if (colindex == 3)
                m_NPosTemp.x += 60.0f;
            if (colindex == 4)
                m_NPosTemp.x -= 60.0f;
            if (colindex < 3 && colindex > 0)
                m_NPosTemp.x -= 60.0f;
            if (colindex == 0)
                m_NPosTemp.x += 60.0f;

            m_NodeName[i].transform.localPosition = m_NPosTemp;
            m_NodeName[i].gameObject.SetActiveRecursively(true);
            // Label i takes the name of FloorList[i]. If FloorList is shorter, the exception is
            // ignored and the label keeps its old text.
            try
            {
                m_NodeName[i].text = Game.TowerMgr.FloorList[i].floorName;
            }
            catch (Exception)
            {
               
            }


            ++i;
         }

        // Label 0 is hidden after every layout, so the first visible floor shows no name.
        m_NodeName[0].gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Turns a line sprite into a segment from src to dec: x scale becomes the 2D distance,
    /// position becomes the midpoint, and z rotation becomes the angle of src minus dec in degrees.
    /// For src (100,0) and dec (0,0) this gives length 100, midpoint (50,0) and angle 0.
    /// </summary>
    void computeLineRPS(int index, Vector3 src, Vector3 dec)
    {
        Vector3 Tmp = m_lines[index].localScale;
        Tmp.x = Mathf.Sqrt((src.x - dec.x) * (src.x - dec.x) + (src.y - dec.y) * (src.y - dec.y));

        m_lines[index].localScale = Tmp;
        
        Vector3 Hd = (src - dec) / 2 + dec;
  
        m_lines[index].localPosition = Hd;

        float An = src.y - dec.y;
        float Bm = src.x - dec.x;
        float Di = Mathf.Atan2(An, Bm) * 180 / Mathf.PI;
    
        Vector3 Et = m_lines[index].eulerAngles;
        Et.z = Di;

        m_lines[index].eulerAngles = Et;    
    }

    private int GetPlayerByOccupation(int profession)
    {     
          // Maps a profession to a role table row: 0 to 1, 2 to 2, 1 to 3 and 3 to 4. Any other
          // profession gives 0, which GetPlayImgString treats as no head.
          switch (profession)
        {
            case 0:
                return 1;
            case 2:
                return 2;
            case 1:
                return 3;
            case 3:
                return 4;
            default:
                return 0;
         }
    }

    private string GetPlayImgString(int Op)
    {
        int index = GetPlayerByOccupation(Op);

        // Loads the row into a PlayerPojo_bw just to read Head_Tex. Returns null when the index is
        // 0, the Role table is missing or the row is absent.
        if (index>0 && ExlDataMgr.Role != null)
        {
           
            ExlRow_bw row = ExlDataMgr.Role.GetRowByIndex(index);

            if (row != null)
            {

                PlayerPojo_bw sypojo = new PlayerPojo_bw();

                sypojo.LoadConfig_bw(ExlDataMgr.Role, row);

                return sypojo.Head_Tex;
            }

        }
        return null;
    }

    public void SetCurrentNode(int index)
    {
    }

    public void OnUpdateData(int battleType)
    {
        // The previous cells are hidden before GetNodeList swaps the cell list, so old floors do
        // not stay lit.
        SetCurNodeVisible(false);
        GetNodeList(battleType);
		
        // Sweep replaces Challenge when sweeping is allowed. Otherwise the sweep flag is cleared,
        // which makes appDemonMain's next DoHange stop the sweep chain.
        if (Game.TowerMgr.m_CanSweep)
        {
            m_mainUI.m_btnSweep.gameObject.SetActiveRecursively(true);
            m_mainUI.m_btnSweep.enable = true;
            m_mainUI.m_btnChallenge.gameObject.SetActiveRecursively(false);
            
            
        }
        else
        {
            m_mainUI.m_btnSweep.gameObject.SetActiveRecursively(false);
            m_mainUI.m_btnChallenge.gameObject.SetActiveRecursively(true);
            Game.TowerMgr.m_bInHange = false;
            
        }

        SetCurNodeVisible(true);
        reposLine();
        ReposNameTxt();
        ReposHead();
        m_mainUI.SetInfoData();
        SetLocked();
    }

    public void DoHange()
    {
        m_mainUI.DoHange();
    }

    public void OnRefreshNode(GameObject obj)
    {
        int battleType = 1000;

        // Buttons Button1 to Button7 map to battle types 1000 to 1006; any other name falls back
        // to 1000.
        switch (obj.name)
        {
            case "Button1":
               battleType = 1000;
                break;
            case "Button2":
                battleType = 1001;
                break;
            case "Button3":
                battleType = 1002;
                break;
            case "Button4":
                battleType = 1003;
                break;
            case "Button5":
                battleType = 1004;
                break ;
            case "Button6":
                battleType = 1005;
                break;
			case "Button7":
				battleType = 1006;
				break;
            default:
                break;
        }
		
		if (m_mainUI.m_SweepLabel)
            {
                m_mainUI.m_SweepLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_2000);
            }
		
        OnUpdateData(battleType);
		// resetBtn runs after the redraw, so the buttons end up enabled even if OnUpdateData
		// disabled them.
		m_mainUI.resetBtn();
		
    }

    public void ReposHead()
    {
        // A position of -1 is replaced by 7. A position past the end of the cell list skips the
        // tween entirely.
        if (Game.TowerMgr.m_current_floorInPage == -1)
        {
            Game.TowerMgr.m_current_floorInPage = 7;
        }

        if (Game.TowerMgr.m_current_floorInPage >= m_showPointArray.Count) return;
        int index = m_showPointArray[Game.TowerMgr.m_current_floorInPage];
        Vector3 m_HposTemp = m_cells[index].transform.localPosition;

        TweenPosition temp;

        // A 0.15 s linear tween moves the head to the cell. When it finishes, the tweener sends
        // DoHange to this object, which forwards the call to appDemonMain.
        temp =  TweenPosition.Begin(m_head.gameObject, 0.15f, m_HposTemp);
        temp.method = UITweener.Method.Linear;
        temp.callWhenFinished = "DoHange";
        temp.eventReceiver = this.gameObject;
    }

    /// <summary>
    /// Recolours floor names from m_lockNodeList, skipping entry 0, whose label is hidden. A value
    /// of 1 gives white and any other value gives RGB 180,150,15. Entry i pairs with cell
    /// m_showPointArray[i] and label i, so both must be at least as long as the lock list.
    /// </summary>
    public void SetLocked()
    {
        for(int i = 1 ; i < Game.TowerMgr.m_lockNodeList.Count ; i ++)
        {
           int index = m_showPointArray[i];
           bool isLocked = Game.TowerMgr.m_lockNodeList[i] == 1 ? true: false; 
           UISprite spriteTemp = m_cells[index].GetComponent<UISprite>() ;         
           Color spriteColor = spriteTemp.color;

           

           if ( isLocked == true ) 
           {
               spriteColor = m_NodeName[i].color;
               spriteColor.r = 1.0f;
               spriteColor.g = 1.0f;

               spriteColor.b = 1.0f;
               m_NodeName[i].color = spriteColor;
           }
           else
           {
               spriteColor.a = 1.0f;

               spriteColor = m_NodeName[i].color;
               spriteColor.r = 180.0f/255.0f;
               spriteColor.g = 150.0f/255.0f;
               spriteColor.b = 15.0f/255.0f;
               m_NodeName[i].color = spriteColor;
           }
           
        }
    }

	// Update is called once per frame
	void Update () {
	}
}
