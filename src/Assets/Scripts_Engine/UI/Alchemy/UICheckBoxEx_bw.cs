/*
 * A checkbox with three sprites: normal, checked and disabled. On each accepted state change it
 * shows the matching sprite and sends the new value to a receiver through SendMessage. Before
 * sending, it stores itself in the static _curGO so the handler can tell which box sent the value.
 * Clicks toggle it through the isChecked property.
 */
using UnityEngine;

public class UICheckBoxEx_bw : MonoBehaviour
{
	public bool _Enable = true;
	bool _Checked;

	public GameObject _EntReceiver;
	public				string functionName = "OnActivate";

	public UISprite _InvalidSprite;
	public UISprite _DownSprite;
	public UISprite _OnSprite;

	public static UICheckBoxEx_bw _curGO = null;

	/// <summary>
	/// While disabled, the call is ignored: the stored state, the sprites and the notification all
	/// stay unchanged.
	/// </summary>
	public void SetStatus_bw(bool state)
	{
		if (_Enable)
		{
			_Checked = state;

			_OnSprite.gameObject.SetActiveRecursively(false);
			_DownSprite.gameObject.SetActiveRecursively(false);

			if (_Checked) _DownSprite.gameObject.SetActiveRecursively(true);
			else _OnSprite.gameObject.SetActiveRecursively(true);

			if (_EntReceiver != null && !string.IsNullOrEmpty(functionName))
			{
				// Set just before SendMessage, so a handler reading _curGO sees this box. It is
				// not cleared afterwards and keeps pointing at the last box that changed.
				UICheckBoxEx_bw._curGO = this;
				_EntReceiver.SendMessage(functionName, _Checked, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public void SetCheckBoxEnable_bw(bool bEnable)
	{
		_Enable = bEnable;

		// Disabling without an _InvalidSprite leaves the normal or checked sprite visible.
		// Re-enabling restores the sprite that matches the stored state.
		if (!bEnable)
		{
			if (_InvalidSprite != null)
			{
				_InvalidSprite.gameObject.SetActiveRecursively(true);

				if (_OnSprite != null)	_OnSprite.gameObject.SetActiveRecursively(false);
				if (_DownSprite != null) _DownSprite.gameObject.SetActiveRecursively(false);
			}
		}
		else
		{
			if (_InvalidSprite != null)	_InvalidSprite.gameObject.SetActiveRecursively(false);
			if (_OnSprite != null) _OnSprite.gameObject.SetActiveRecursively(!_Checked);
			if (_DownSprite != null) _DownSprite.gameObject.SetActiveRecursively(_Checked);
		}
	}

	void Start()
	{
		SetStatus_bw(_Checked);
	}

	void OnClick()
	{
		isChecked = !isChecked;
	}

	public bool isChecked
	{
		set
		{
			SetStatus_bw(value);
		}
		get
		{
			return _Checked;
		}
	}
}
