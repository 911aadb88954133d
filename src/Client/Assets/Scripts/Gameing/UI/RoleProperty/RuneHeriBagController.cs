/*
 * Scrollable strip of rune bag items for picking the heritage target. InitBag copies the bag into
 * mItemLists behind a leading null and fills ItemCells. The cell after CurIndex is the selection:
 * it is drawn at full colour between two greyed neighbours, its item ID is published as
 * RuneMgr.HeritageRightItemID, and its unlocked attributes are listed. OnTurnPage moves CurIndex
 * by one and slides the strip with a SpringPosition.
 */
using UnityEngine;
using System.Collections;
using socket_struct;

public class RuneHeriBagController : MonoBehaviour 
{
	/// <summary>
	/// 背包格子标志
	/// </summary>
	public RuneItemInfo_bw[] ItemCells;
	
	/// <summary>
	/// 当前格子顺序
	/// </summary>
	public int CurIndex = -1;
	
	/// <summary>
	/// 合成属性显示框
	/// </summary>
	public GameObject[] ComposeLblObj;
	
	/// <summary>
	/// 选中的符文
	/// </summary>
	public UILabel SelectLbl;
	
	/// <summary>
	/// 格子存储
	/// </summary>
	ArrayList mItemLists = new ArrayList();
	
	void OnEnable()
	{
		Singleton<Game>.Instance.UpdateRuneInfoSizeEvt += UpdateRuneInfoDelegate;
		
		InitBag ();
		InitPos();
		Refresh();
	}
	
	void OnDisable()
	{
		Singleton<Game>.Instance.UpdateRuneInfoSizeEvt -= UpdateRuneInfoDelegate;
		
		//清空Cell
		mItemLists.Clear();
		
		//停止SP，恢复默认状态
		StopSP();
	}
	
	/// <summary>
	/// 关闭自动Move
	/// </summary>
	private void StopSP()
	{
		// Disabling the spring stops an unfinished slide, so InitPos can put the strip back at x =
		// 0 on the next enable.
		SpringPosition sp = gameObject.GetComponent<SpringPosition>();
		if (null != sp && sp.enabled == true)
		{
            sp.enabled = false;
		}
	}
	
	void InitPos()
	{
		if (mItemLists.Count > 0)
		{
			CurIndex = 0;
			Vector3 temp = transform.localPosition;
			temp.x = 0;
			transform.localPosition = temp;
		}
	}
	
	private void InitBag()
	{
		//从客户端背包里取出背包数据
		ClientContainerObj_bw Runebag = Game.StockTake.GetPlayerRuneBag_bw();
		//背包最后一个格子的索引
		int itemNum = Runebag.GetCapacity_bw() - 1;
		//清空list
		mItemLists.Clear();
		
		//符文背包中的数据是不可移动的
		mItemLists.Add(null);
		// The null added above keeps a blank cell to the left of the first item, so at CurIndex 0
		// that item sits in the middle cell. Empty bag slots are skipped, and items are cloned
		// with tooltips off.
		for (int i = 0 ; i <= itemNum ; i++)
		{
			ClientItem item = Runebag.GetItemBySlotID_bw((int)i);
			
			if (item != null)
			{
				ClientItem cItem =  item.Clone_bw();
				cItem.MutableRune.TooltipType = Enum_Rune_ToolTip.Enum_RuneTT_None;;
				mItemLists.Add(cItem);
			}
		}

		//背包初始化设置
		for (int i = 0 ; i < ItemCells.Length; i++)
		{
			// Cells are 119 apart, the same as mOffPos, so each step of -119 moves the strip by
			// exactly one cell; cell 2 sits at 39 + 2*119 = 277.
			ItemCells[i].transform.localPosition = new Vector3(39 + i * 119, 0f, 0f);
			ItemCells[i].SetItemInfo_bw(null);
		}
		
		for (int j = 0; j < mItemLists.Count; j++)
		{
			ItemCells[j].SetItem_bw(mItemLists[j] as ClientItem);
		}
	}

	private void SetTransForm()
	{
		//左侧格子置灰
		UITexture MintTex = ItemCells[CurIndex].GetComponentInChildren<UITexture>();
		if (MintTex != null)
		{
			MintTex.color = ClientItemInfo._DisableTint;
		}

		UISlicedSprite MintImage = ItemCells[CurIndex].GetComponentInChildren<UISlicedSprite>();
		if (MintImage != null)
		{
			MintImage.color = ClientItemInfo._DisableTint;
		}

		//选中的格子恢复正常颜色
		UITexture Tex = ItemCells[CurIndex + 1].GetComponentInChildren<UITexture>();
		if (Tex != null)
		{
			Tex.color = Color.white;
		}

		UISlicedSprite Image = ItemCells[CurIndex + 1].GetComponentInChildren<UISlicedSprite>();
		if (Image != null)
		{
			Image.color = Color.white;
		}

		//右侧格子置灰
		UITexture EndTex = ItemCells[CurIndex + 2].GetComponentInChildren<UITexture>();
		if (EndTex != null)
		{
			EndTex.color = ClientItemInfo._DisableTint;
		}

		UISlicedSprite EndImage = ItemCells[CurIndex + 2].GetComponentInChildren<UISlicedSprite>();
		if (EndImage != null)
		{
			EndImage.color = ClientItemInfo._DisableTint;
		}
	}
	
	private void Refresh()
	{
		SetSelectInfo();
		SetTransForm();
	}
	
	private void SetSelectInfo()
	{
		//设置选中符文名称
		SelectLbl.text = string.Empty;
		
		//控制规则 隐藏所有合成惜居描述信息
		for (int i = 0; i < ComposeLblObj.Length; i++)
		{
			ComposeLblObj[i].SetActiveRecursively(false);
		}

		ClientItem item = null;
		// With CurIndex 4 this needs at least six entries. Past the end nothing is selected and
		// HeritageRightItemID becomes -1.
		if (mItemLists.Count > CurIndex + 1)
		{
			//当前选中框 位置符文的确定布光华规则
            item = (mItemLists[CurIndex + 1] as ClientItem);
			Game.RuneMgr.HeritageRightItemID = item._ItemID;
		}
		else
		{
			Game.RuneMgr.HeritageRightItemID = -1;
		}
		
		if (null != item)
		{
			SelectLbl.text = item.GetItemName_bw();
			SelectLbl.color = item.GetItemQualityValueColor_bw();

			for (int i = 0 ; i < item._RuneSlotList.Count ; i++)
			{
				for (int j = 0 ; j < item._RuneSlotList[i].glyphs_infos.Count ; j++)
				{	
					//设置为解锁状态的显示
					if (item._RuneSlotList[i].glyphs_infos[j].is_locked != 0)
					{
						int effectId		= item._RuneSlotList[i].glyphs_infos[j].effect;			//效果ID
						int effectValue		= item._RuneSlotList[i].glyphs_infos[j].value;			//效果值
						int index			= item._RuneSlotList[i].glyphs_infos[j].infoId;         //插槽位置
						
						string desStr = string.Format("{0} +{1:d}",ExlDataMgr.GetPublicEffectString(effectId),effectValue);
						
						ComposeLblObj[index].SetActiveRecursively(true);
						UILabel lbl = ComposeLblObj[index].GetComponentInChildren<UILabel>();
						lbl.text = desStr;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// 向目的点移动
	/// </summary>
	private void moveTarget(Vector3 dest)
	{
		SpringPosition temp = SpringPosition.Begin(this.gameObject,dest, 5f);
		// ignoreTimeScale keeps the slide moving even when the game's time scale is zero.
		temp.ignoreTimeScale = true;
		//这句话不要删，需要设置为以物体自身坐标进行移动
		temp.worldSpace = false;
		m_bMove = true;
	}
	
	/// <summary>
	/// 移动方向
	/// </summary>
	private void OnTurnPage(int dir)
	{
		// 0 turns left and 1 turns right, keeping CurIndex within 0..25. This Refresh runs at
		// once; LateUpdate runs another when the slide lands.
		if (dir == 0)
		{
			//向左翻一页
			if (CurIndex >= 1)
			{
				CurIndex--;
				Vector3 temp = transform.localPosition;
				temp.x = (CurIndex * -mOffPos);
				
				moveTarget(temp);
			}
		}
		else if (dir == 1)
		{
			//向右
			if (CurIndex >= 0 && CurIndex < 25)
			{
				CurIndex++;
				Vector3 temp = transform.localPosition;
				temp.x = (CurIndex * -mOffPos);
				
				moveTarget(temp);
			}
		}

		Refresh();
	}
	
	private const float mOffPos = 119f;
	private bool m_bMove = false;
	private void LateUpdate()
	{
		if (m_bMove)
		{
			Vector3 temp = transform.localPosition;
			// The target x is -119 * CurIndex. At CurIndex 2 the target is -238, so x = -237.4
			// gives a distance of 0.6, which is under 1, ending the move and refreshing.
			float distance = temp.x - (-mOffPos * CurIndex);
			if(Mathf.Abs(distance) < 1)
			{
				m_bMove = false;
				Refresh();
			}
		}
	}

	void UpdateRuneInfoDelegate()
	{
		// Rebuilds the cells from the bag but keeps CurIndex and the strip position.
		InitBag();
		Refresh();
	}
}
