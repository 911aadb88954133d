/*
 * Shows or hides the player's on-screen controls: the whole panel through Visible, and the
 * joystick, normal attack button and four skill buttons each through its own Enable property.
 * Setters skip controls that are not assigned, and getters report false for them. Every state is
 * read from the GameObject active flag.
 */
using UnityEngine;

//主角操作对象的存在隐藏和控制状态
public class PlayerOperateObejctMgr_bw : MonoBehaviour {
	public GameObject _joystick;
	public GameObject _normalAttack;
	public GameObject _skillAttack1;
	public GameObject _skillAttack2;
	public GameObject _skillAttack3;
	public GameObject _skillAttack4;

	/// <summary>
	/// Hiding the panel deactivates every child control with it; the getter reads only this
	/// object's own active flag.
	/// </summary>
	public bool Visible
	{
		set
		{
			this.gameObject.SetActiveRecursively(value);
		}
		get
		{
			return this.gameObject.active;
		}
	}

	public bool SkillAttack1Enable
	{
		set
		{
			if(_skillAttack1 != null)
			{
				_skillAttack1.SetActiveRecursively(value);
			}
		}
		get
		{
			if(_skillAttack1 != null)
			{
				return _skillAttack1.active;
			}
			return false;
		}
	}

	public bool SkillAttack4Enable
	{
		set
		{
			if(_skillAttack4 != null)
			{
				_skillAttack4.SetActiveRecursively(value);
			}
		}
		get
		{
			if(_skillAttack4 != null)
			{
				return _skillAttack4.active;
			}
			return false;
		}
	}

	public bool SkillAttack2Enable
	{
		set
		{
			if(_skillAttack2 != null)
			{
				_skillAttack2.SetActiveRecursively(value);
			}
		}
		get
		{
			if(_skillAttack2 != null)
			{
				return _skillAttack2.active;
			}
			return false;
		}
	}

	public bool NormalAttackEnable
	{
		set
		{
			if(_normalAttack != null)
			{
				_normalAttack.SetActiveRecursively(value);
			}
		}
		get
		{
			if(_normalAttack != null)
			{
				return _normalAttack.active;
			}
			return false;
		}
	}

	public bool SkillAttack3Enable
	{
		set
		{
			if(_skillAttack3 != null)
			{
				_skillAttack3.SetActiveRecursively(value);
			}
		}
		get
		{
			if(_skillAttack3 != null)
			{
				return _skillAttack3.active;
			}
			return false;
		}
	}

	public bool JoystickEnable
	{
		set
		{
			if(_joystick != null)
			{
				_joystick.SetActiveRecursively(value);
			}
		}
		get
		{
			if(_joystick != null)
			{
				return _joystick.active;
			}
			return false;
		}
	}
}
