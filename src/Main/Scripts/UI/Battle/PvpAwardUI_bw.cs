/*
 * Runs the reward-chest screen. A countdown runs first, and one of the grid slots is chosen either
 * by a click or at random when time runs out. After the choice, one award request goes to the
 * server. When the GainPresent event delivers the award, the chosen slot's cover is hidden and an
 * icon for the award is created inside that slot.
 */
using UnityEngine;

// 死亡界面
public class PvpAwardUI_bw : MonoBehaviour 
{
	public UILabel _timeLab;
	public GameObject _itemObj;
	public GameObject _button;
	
	public PvpAwardGridUI_bw[] _gridList;
	public UILabel[] _gridLabList;
	
	/// <summary>
	/// -1 means no slot has been chosen yet. Both the click path and the timeout path send the
	/// request only while the value is still -1.
	/// </summary>
	private int	_gridIndex = -1;
	
	/// <summary>
	/// Countdown in seconds. It is not reset on enable and keeps going below zero.
	/// </summary>
	public float _waitTime = 10.0f;
	
	void Update () 
	{
		_waitTime -= Time.deltaTime;
		
		if(_waitTime <= 0)
		{
			if(!_button.active)
			{
				_button.SetActiveRecursively(true);
			}
			
			_timeLab.text = "0";
			
			if(_gridIndex == -1)
			{
				// The int overload of Random.Range excludes the max, so the slot is 0, 1 or 2.
				_gridIndex = UnityEngine.Random.Range(0, 3);
				
			
				
				GameSendMsg.PvpRoleAward_bw();
			}
		}
		else
		{
			// The cast truncates, so 3.7 seconds displays as "3".
			_timeLab.text = ((int)_waitTime).ToString();
		}
	}
	
	/// <summary>
	/// GainPresent handler. type maps to Encourage_bw; p1 is the amount or, for items, the item id,
	/// and p2 is the item count.
	/// </summary>
	void AwardLister_bw( int type, long p1, int p2 )
	{
		// If the award arrives before any slot was chosen, the first slot receives it.
		if (_gridIndex == -1) {
			_gridIndex = 0;
        }
		_gridList[_gridIndex]._pic.SetActiveRecursively(false);
		
		
		// 宝箱滚动结果
        if( !_button.active )
        {
            _button.SetActiveRecursively(true);
        }
        switch ( (Encourage_bw)type )
        {
        case Encourage_bw.Experience:
            AddAwardProto_bw( "Icon_Item_41", (int)p1 );
            break;
        case Encourage_bw.Gold:
            AddAwardProto_bw( "Icon_Item_40", (int)p1 );
            break;
        case Encourage_bw.Item:
            AddAwardItem_bw( (int)p1, p2 );
            break;
        case Encourage_bw.RongYu:
            AddAwardProto_bw( "Icon_Item_42", (int)p1 );
            break;
        case Encourage_bw.Stone:
            AddAwardProto_bw( "Icon_Item_43", (int)p1 );
            break;
        default:
            break;
        }


        if( !_button.active )
        {
            _button.SetActiveRecursively(true);
        }
	}

	void Awake() {
		// The handler is added in Awake and removed in OnDestroy, so awards are received even
		// while the object is disabled.
		Game.BattleVSPlayer.GainPresent += AwardLister_bw;
	}

	void OnDestroy() {
		Game.BattleVSPlayer.GainPresent -= AwardLister_bw;
	}

	// 打开标签清掉
	void OnEnable()
	{
		foreach(UILabel lab in _gridLabList)
		{
			lab.gameObject.active = false;
		}
		
		// The button stays hidden until the timer expires or an award arrives.
		_button.SetActiveRecursively(false);
	}
	
	
	
	// 添加物品图片
	void AddAwardItem_bw( int id, int count )
	{
        // 滚动结果
        GameObject obj = (GameObject)(Instantiate(_itemObj));
        Transform trans = obj.transform;
        // The icon is parented to the chosen slot, then given zero local position and unit scale
        // so it sits centred at normal size.
        trans.parent = _gridList[_gridIndex].transform;
        
        Vector3 pos = trans.localPosition;
        pos.x = 0;
        pos.y = 0;
        pos.z = 0;
        trans.localPosition = pos;
        
        Vector3 scale = trans.localScale;
        scale.x = 1.0f;
        scale.z = 1.0f;
        scale.y = 1.0f;
        trans.localScale = scale;

        ItemInfoEx_bw itemEx = obj.GetComponent<ItemInfoEx_bw>();
        itemEx.SetItemProtoInfo_bw(id);
        itemEx.SetItemCountNum_bw( count );

        //计算物品品质颜色背景
        ItemImageInfoData_bw _info = obj.GetComponentInChildren<ItemImageInfoData_bw>();
        // The quality background is enlarged 1.5 times in x and y.
        if (_info != null) { _info.transform.localScale = new Vector3(1.5f, 1.5f, 1); }
	}

	// 网格点击
	void OnGridClick_bw( int index )
	{
		// Only the first pick counts; later clicks do nothing.
		if(_gridIndex == -1)
		{
			_gridIndex = index;
			
			//第一次先发协议
			GameSendMsg.PvpRoleAward_bw();
	    }
	}
	

	/// <summary>
	/// Used for amount-style rewards: shows the named icon at 1.5 times size with the amount as its
	/// count.
	/// </summary>
	void AddAwardProto_bw( string name, int count )
	{
	      // 滚动结果
        GameObject obj = (GameObject)(Instantiate(_itemObj));
        Transform trans = obj.transform;
        trans.parent = _gridList[_gridIndex].transform;
        
        Vector3 pos = trans.localPosition;
        pos.x = 0;
        pos.y = 0;
        pos.z = 0;
        trans.localPosition = pos;
        
        Vector3 scale = trans.localScale;
        scale.x = 1.0f;
        scale.z = 1.0f;
        scale.y = 1.0f;
        trans.localScale = scale;

		ItemImageInfoData_bw itemImageInfoData = obj.GetComponentInChildren<ItemImageInfoData_bw>();
		itemImageInfoData.SetImageName_bw(name);
		
		Vector3 scalePic = itemImageInfoData.transform.localScale;
		scalePic.x = 1.5f;
		scalePic.z = 1.0f;
		scalePic.y = 1.5f;
		itemImageInfoData.transform.localScale = scalePic;
        ItemInfoEx_bw itemEx = obj.GetComponent<ItemInfoEx_bw>();
        itemEx.SetItemCountNum_bw( count );
	}
}
