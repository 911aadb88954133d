/*
 * Plays a frame animation on an NGUI sprite, tinted by a color from Game.AngelMgr. It cycles in
 * sorted order, at a set frame rate, through the atlas sprites whose names start with a prefix.
 * Public calls switch between animating (SetAnim_bw), a locked image (Lock_bw) and a cleared image
 * (Clear_bw). Update checks the clear flag first, then the lock flag, then advances frames. After
 * each image change the transform is resized to the sprite's pixel size.
 */
using System.Collections.Generic;

using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(UISprite))]
[AddComponentMenu("NGUI/UI/Sprite Animation_Ex")]
public class UISpriteAnimationEX_bw : MonoBehaviour
{
	[SerializeField]
	int _FPS                          = 30;
	string _Prefix                    = string.Empty;
	string _Clear                     = string.Empty;
	string _Locked                    = "suoa";
	bool _BLoop                       = true;
	bool _BAnim                       = false;
	bool _BClear                      = false;
	bool _BLock                       = false;
	Vector3 _LocalSize;
	Color _SpriteColor;
	int _Index                        = 0;
	int _ColorSeq                     = 0;
	float _Delta                      = 0f;
	UISprite _Sprite;
	List<string> _SpriteNames         = new List<string>();
	public Vector3 _LockScale         = new Vector3(1, 1, 1);
	public Vector3 _FXScale           = new Vector3(2, 2, 1);

	/// <summary>
	/// On first call, activates the object, caches the sprite and its original scale. Each call
	/// then applies the tint and scales to the sprite's pixel size, which is the UV rect times the
	/// texture size, rounded.
	/// </summary>
	void SetImage_bw(string dataName)
	{
		if(_Sprite == null)
		{
			gameObject.SetActiveRecursively(true);
			_Sprite = GetComponent<UISprite>();
			_LocalSize = _Sprite.gameObject.transform.localScale;
		}
		_Sprite.color = _SpriteColor;
		if (!string.IsNullOrEmpty(dataName))
		{
			_Sprite.spriteName = dataName;
			_Sprite.gameObject.transform.localScale = _LocalSize;
			Texture2D texture = _Sprite.mainTexture as Texture2D;
			transform.localScale = new Vector3(Mathf.RoundToInt(Mathf.Abs(_Sprite.outerUV.width * texture.width)), Mathf.RoundToInt(Mathf.Abs(_Sprite.outerUV.height * texture.height)), 1);
			_Sprite.MakePixelPerfect();
		}
		else
		{
			// A null or empty name deactivates the whole hierarchy instead of changing the sprite.
			gameObject.SetActiveRecursively(false);
		}
	}

    void Update ()
	{
		if(_BClear)
		{
			SetImage_bw(_Clear);
			return;
		}

		if(_BLock)
		{
			SetImage_bw(_Locked);
			return;
		}

		// Frames advance only in play mode and only with at least two frames.
		if (_SpriteNames.Count > 1 && Application.isPlaying)
		{
			_Delta += Time.deltaTime;
			// A non-positive FPS gives zero frame time, so a frame advances on every update.
			float delta = _FPS > 0 ? (1f / _FPS) : 0;
			
			if (delta < _Delta)
			{
				// Leftover time is kept: at 30 FPS (about 0.033 s) with 0.05 s accumulated, about
				// 0.017 s carries over.
				_Delta = (delta > 0f) ? _Delta - delta : 0f;
				if (++_Index >= _SpriteNames.Count)
				{
					_Index = 0;
					// Without looping, the object is destroyed after the last frame, though this
					// update still sets frame 0.
					if(!_BLoop)
					{
						Destroy(gameObject);
					}
				}
				SetImage_bw(_SpriteNames[_Index]);
				_Sprite.color = _SpriteColor;
				Texture2D texture = _Sprite.mainTexture as Texture2D;
				transform.localScale = new Vector3(Mathf.RoundToInt(Mathf.Abs(_Sprite.outerUV.width * texture.width)), Mathf.RoundToInt(Mathf.Abs(_Sprite.outerUV.height * texture.height)), 1);
				_Sprite.MakePixelPerfect();
			}
		}
    }

	/// <summary>
	/// Keeps atlas sprites matching the prefix, or all sprites when the prefix is empty, sorted by
	/// name.
	/// </summary>
	void RebuildSpriteList_bw()
	{
		if (_Sprite == null) _Sprite = GetComponent<UISprite>();
		_SpriteNames.Clear();

		if (_Sprite != null && _Sprite.atlas != null)
		{
			List<UIAtlas.Sprite> sprites = _Sprite.atlas.spriteList;

			foreach (UIAtlas.Sprite sp in sprites)
			{
				if (string.IsNullOrEmpty(_Prefix) || sp.name.StartsWith(_Prefix))
				{
					_SpriteNames.Add(sp.name);
				}
			}
			_SpriteNames.Sort();
		}
	}

	/// <summary>
	/// Does nothing without Game.AngelMgr. Otherwise it enters animation mode, rebuilds the frames
	/// and enlarges the parent to _FXScale.
	/// </summary>
	public void SetAnim_bw(string animPre, int ColorSeq, int speed)
	{
		if (Game.AngelMgr == null)
			return;

		gameObject.SetActiveRecursively(true);

		_BClear               = false;
		_BLock                = false;
		_BAnim                = true;
		_Prefix               = animPre;
		_FPS                  = speed;
		_ColorSeq             = ColorSeq;
		_SpriteColor          = Game.AngelMgr.GetColor(ColorSeq);
		RebuildSpriteList_bw();
		transform.parent.localScale = _FXScale;
	}

	/// <summary>
	/// Uses color index 0 and restores the parent scale to one.
	/// </summary>
	public void Lock_bw()
	{
		_BClear     = false;
		_BLock      = true;
		_BAnim      = false;
		_ColorSeq   = 0;
		_SpriteColor = Game.AngelMgr.GetColor(_ColorSeq);
		transform.parent.localScale = Vector3.one;
		SetImage_bw(_Locked);
	}

	public void SetDisable()
	{
		gameObject.SetActiveRecursively(false);
	}

	public Color SColor
	{
		get { return _SpriteColor; }
		set { _SpriteColor = value; }
	}

	public string _NamePrefix
	{
        get { return _Prefix; }
		// The frame list is rebuilt only when the prefix actually changes.
		set 
		{
			if(_Prefix != value)
			{
				_Prefix = value;
				RebuildSpriteList_bw();
			}
		}
    }

	public void Clear_bw()
	{
		_BClear     = true;
		_BLock      = false;
		_BAnim      = false;
		_ColorSeq   = 0;
		_SpriteColor = Game.AngelMgr.GetColor(_ColorSeq);
		SetImage_bw(_Clear);
	}

	public int ColorSeq
	{
		get { return _ColorSeq; }
	}

	public int Fps
	{
		get { return _FPS; }
	}

	public int _FramesPerSecond
	{
		get { return _FPS; }
		set { _FPS = value; }
	}

	void Start ()
	{
		RebuildSpriteList_bw();
        // The sprite starts fully transparent until a mode call sets a color.
        _Sprite.color = new Color(1, 1, 1, 0);
	}
}
