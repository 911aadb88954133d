/*
 * Lays out a row or column of CrossBtnGO_bw buttons and ticks them each frame. OnEnable caches the
 * hide area position and the list's start coordinate, and enables the buttons the guide manager
 * reports as active. It then calls Reset_bw, which places each button that accepts its content at
 * an evenly spaced offset and records the total extent in _MainSize. OnGuideOpen and the
 * _RefreshNow flag rerun that layout later, and GetStartPos_bw reads the extent back out.
 */
using UnityEngine;

public class MainCrossBtnMgr_bw : MonoBehaviour
{
    public enum Direction
    {
        CrossBtn_E_Horizonta = 0,
	    CrossBtn_E_Vertical = 1,
    };

	public CrossBtnGO_bw[] _BtnList;			// 按鈕組
	
	public float _Size = 85;					// 按鈕大小

	public float _Space = 5;					// 按鈕間隔

	/// <summary>
	/// Set in OnEnable from transform y when horizontal and from x when vertical; Reset_bw doubles
	/// it for the cross-axis extent.
	/// </summary>
	private float _ListEnd;						// 起始端

	public Direction _Direct;					// 方向 

	public Transform _HideArea;					// 隱藏區群

	private Vector2 _MainSize;					// 大小
	
	private Vector3 _vHideArea;					// 不變量
	
	/// <summary>
	/// Set from outside to request a single relayout; LateUpdate clears it before calling Reset_bw.
	/// </summary>
	public bool _RefreshNow = false;			// 立刻更新
	
	void OnEnable()
	{
		                                // 取得不變量
		_vHideArea = _HideArea.localPosition;
		
		                                    // 設定開始
		if (_Direct == Direction.CrossBtn_E_Horizonta)
			_ListEnd = (float)(transform.localPosition.y);
		else
			_ListEnd = (float)(transform.localPosition.x);
			
		foreach (CrossBtnGO_bw _Go in _BtnList)
		{
			if (Game.GuideMgr.CheckBtnActived_bw(_Go._Btn.name) == true)
			{
				_Go._Enable = true;
			}
		}
		
		Reset_bw();
	}

	public void OnGuideOpen(string strBtn)
	{
		// Only the first button with that name is enabled; with no match nothing is relaid out.
		foreach (CrossBtnGO_bw _Go in _BtnList)
		{
			if (_Go._Btn.name == strBtn)
			{
				_Go._Enable = true;
				Reset_bw();
				return;
			}
		}
	}
	
	public void GetStartPos_bw(ref Vector3 outPostion)
	{
		// Depends on _MainSize from the last Reset_bw: horizontal gives (width, height / 2, 1) and
		// vertical gives (width / 2, -height, 1).
		if (_Direct == Direction.CrossBtn_E_Horizonta)
			outPostion.Set(_MainSize.x, _MainSize.y / 2, 1);
		else
			outPostion.Set(_MainSize.x / 2, -_MainSize.y, 1);
	}

	void LateUpdate ()
	{
		for (int i=0; i < _BtnList.Length; i++)
		{
            // These three named buttons get no per-frame tick here, and in the vertical layout
            // they get SetSpecialBtn_bw instead of a slot.
            if (_BtnList[i]._Btn.name == "Achievement"
                || _BtnList[i]._Btn.name == "ShopBtn"
                || _BtnList[i]._Btn.name == "GuaJi")
            {
                continue;
            }

			_BtnList[i].OnTick_bw(ref _vHideArea, transform.localPosition);
		}
		
		// Resize
		if(_RefreshNow == true)
		{
			_RefreshNow = false;
			Reset_bw();
		}
	}
	
	public void Reset_bw()
	{
		  // 取得目標點
		Vector3 _EndPos = transform.localPosition;
		
		_MainSize.Set(0, 0);
		
		// 物件放置
		if (_Direct == Direction.CrossBtn_E_Horizonta)
		{
			// Relocation
			int _Pos = 0;
			for(int i=0; i < _BtnList.Length; i++)
			{
				CrossBtnGO_bw _Go = _BtnList[i];
				// Only buttons whose SetContent_bw returns true advance _Pos. With _Size 85 and
				// _Space 5 the placed buttons land at x = -42.5, -132.5, -222.5 and so on
				// leftward.
				if (_Go.SetContent_bw(-_Size / 2 - (_Size + _Space) * _Pos, 0, ref _vHideArea, ref _EndPos) == true)
					_Pos ++;
			}
			
			// 設定區域
			_MainSize.x = _Size * _Pos + _Space * (_Pos - 1);
			_MainSize.y = _ListEnd * 2;
		}
		else
		{
			// Relocation
			int _Pos = 0;
			for(int i=0; i < _BtnList.Length; i++)
			{
				CrossBtnGO_bw _Go = _BtnList[i];
                // 加入特殊按钮位置
                if (_BtnList[i]._Btn.name == "Achievement"
                    || _BtnList[i]._Btn.name == "ShopBtn"
                    || _BtnList[i]._Btn.name == "GuaJi")
                {
                    _Go.SetSpecialBtn_bw();
                    continue;
                }

                // Vertical centers run upward from y = 42.5 in steps of _Size + _Space: 42.5,
                // 132.5, 222.5 with the default sizes. Special buttons take no step.
                if (_Go.SetContent_bw(0, _Size / 2 + (_Size + _Space) * _Pos, ref _vHideArea, ref _EndPos) == true)
                    _Pos++;
			}
			
			_MainSize.x = _ListEnd * 2;
			_MainSize.y = _Size * _Pos + _Space * (_Pos - 1);
		}
	}
}
