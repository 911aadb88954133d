/*
 * A tab-style toggle among sibling PvpTypeButtons. A click selects this button, sends
 * _revDataFunction to _target with this game object, and deselects every other sibling. The
 * Selected setter recolors the label with a bright or grey gradient.
 */
using UnityEngine;

public class PvpTypeButton : MonoBehaviour 
{
	public UILabel _label;
	public UISprite _frame;
	
	private bool _selected = false;
	
	public string _selectImg;
	public string _unSelectImg;

	public string _revDataFunction;
	public GameObject _target;
	
	void OnEnable()
	{		
		// The frame is hidden on every enable.
		_frame.gameObject.SetActive(false);
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnClick()
	{
		if(!_selected)
		{
			Selected = true;
		}
		
		// _revDataFunction must not be null, since its Length is read. An empty name sends
		// nothing.
		if(_target != null && _revDataFunction.Length >0 && _selected)
		{
			_target.SendMessage(_revDataFunction, gameObject, SendMessageOptions.DontRequireReceiver);
		}
		
		if(this._selected)
		{
			// Sibling buttons are found under the shared parent. The list includes this button,
			// which the check below skips.
			PvpTypeButton[] allPvpButton = transform.parent.GetComponentsInChildren<PvpTypeButton>();
			foreach(PvpTypeButton b in allPvpButton)
			{
				if(b != this)
				{
					b.Selected = false;
				}
			}
		}
	}
	
	public bool Selected
	{
		get
		{
			return _selected;
		}
		set
		{
			_selected = value;
			RefreshImage();
			if(_selected)
			{
				// Channel values in the 0 to 255 range are divided by 255 to fit Unity's 0 to 1
				// colour range.
				SetLabelColor(Color.white, new Color(247/255.0f,175/255.0f,18/255.0f), new Color(255/255.0f,200/255.0f,0/255.0f));
			}else
			{
				SetLabelColor(new Color(183/255.0f,183/255.0f,183/255.0f), new Color(95/255.0f,95/255.0f,95/255.0f),new Color(183/255.0f,183/255.0f,183/255.0f));
			}
		}
	}
	
	void SetLabelColor(Color tint, Color top, Color bottom)
	{
		_label.TopColor = top;
		_label.BottomColor = bottom;
		_label.color = tint;	
	}
	
	void RefreshImage()
	{
	}
}
