/*
 * Shows the player's fight capacity as a row of image-digit sprites in a UIGrid. The row is built
 * in Start and rebuilt on each battle-attribute change while enabled.
 */
using UnityEngine;
using EasyMotion2D;

public class BattlePowerMgr : MonoBehaviour 
{
	public BitmapFontTextRenderer _powerData;
	public SpriteRenderer 		  _bgImg;
	public Sprite 				  _fightSprite;
	public UILabel 				  _data;
	public UIGrid _numberGrid;
	
	public string _numPrefab = "PrefabN/UI/ImgNumber";
	/// <summary>
	/// Maps digits 0 to 9 to letters; only ParseTextNum_bw uses it.
	/// </summary>
	private string[] _numArrs = new string[] { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j"};
	
	private Camera2D			  _camera2D;
	
	void Start()
	{
		OnChangeAttr_bw();
	}
	
	void OnDisable()
	{
		Singleton<Game>.Instance.ChangeBattleAttrEvt -= OnChangeAttr_bw;
	}	
	
	void OnEnable()
	{
		if( _numberGrid != null )
		{
			Vector3 pos = _numberGrid.transform.localPosition;
			// A z of -10 moves the digit grid forward in local space.
			pos.z = -10.0f;
			_numberGrid.transform.localPosition = pos;
		}
		
		Singleton<Game>.Instance.ChangeBattleAttrEvt += OnChangeAttr_bw;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// Rebuilds the row: old children are removed, then one child is added per character of the
	/// number. For example, 305 gives sprites "3", "0" and "5", named "00", "01" and "02".
	/// </summary>
	public void SetBattlePower( int num )
	{
		//修改 没销毁导致的数字越来越多
		NGUITools.RemoveChildImmediate(_numberGrid.transform);
		
		char[] chs = num.ToString().ToCharArray();
		
		int index = 0;
		foreach( char c in chs )
		{
			GameObject prefab = (GameObject)Resources.Load( _numPrefab, typeof(GameObject) );
			
			GameObject child = NGUITools.AddChild( _numberGrid.gameObject, prefab );
			
			child.GetComponent<UISprite>().spriteName = c.ToString();
			//战斗力数字改变
			child.transform.localScale = new Vector3(30 , 31, 1);
			//战斗力数字放在弹框的上面
			child.GetComponent<UISprite>().depth = 10;
			child.name = "0" + index;
			index++;
		}
		// Repositioning lays out the newly added digits in the grid.
		_numberGrid.Reposition();
	}

	/// <summary>
	/// Maps each decimal digit through vs, building from the last digit to the first. For example,
	/// 305 with _numArrs gives "f", then "af", then "daf". A null table returns null.
	/// </summary>
	private string ParseTextNum_bw( int cnt, string[] vs )
	{
		if( vs != null )
		{
			string num = vs[cnt % 10];
			
			for(int i = cnt / 10; i != 0; i = i / 10)
			{
				num = vs[i % 10] + num;
			}
			
			return num;
		}
		
		return null;
	}
	
	private void OnChangeAttr_bw()
	{
		// The cast truncates the fight capacity to an int before display.
		SetBattlePower( (int)Game.RoleBattleData.Battle.fightCapacity );
	}
}
