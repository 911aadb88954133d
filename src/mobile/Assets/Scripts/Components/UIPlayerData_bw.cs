/*
 * Drives one unit's status widgets: a name and level label, a VIP label, experience and life bars,
 * a head texture and a death image. Callers push values through the Set methods. DeathFork_bw
 * reports a death by showing the death image at once and keeping it up until Reborn_bw. Death_bw
 * instead arms a timed blink that Update plays before hiding the whole object. The blink flags are
 * shared by Death_bw, Update, SetPlayerLife_bw and the Visible setter, and a positive life value
 * or a Visible assignment cancels a running blink.
 */
using UnityEngine;

/// <summary>
/// 玩家UI信息
/// 1、玩家头像的路径
/// 2、VIP等级
/// 3、更换UI样式
/// </summary>
public class UIPlayerData_bw : MonoBehaviour {
    public const int PlayerUITypeMonster = 1;   // 右侧面板上怪物的血条(_playerUIType)
    public int _playerUIType = 0;
    /// <summary>
    /// SetPlayerLife_bw raises positive life values below this to it, e.g. 0.01 becomes 0.05, while
    /// exactly 0 stays 0.
    /// </summary>
    public float _lifeLimite = 0.05f;       // 不能为0，否则看不到左右单位头像的精灵
    public UILabel _nameLab = null;         // 姓名
    public UILabel _vipLevelLab = null;     // VIP等级
	public UISlider _expSlider = null;      // 玩家经验条
	public UISliderAnimation _lifeSlider = null; // 玩家生命条
    protected float _currentLife = 0f;      // 当前玩家生命值
    /// <summary>
    /// DeathFork_bw sets this and Reborn_bw clears it; while it is true, Update leaves the death
    /// image showing.
    /// </summary>
    protected bool _ifDeathImgDisplay = false;// 玩家死亡图片不允许显示的标记
    public UITexture _headTx2D = null;      // 玩家头像精灵
    protected bool _ifDisplayDeathTx2D = false;
    protected bool _ifSetImg = false;

    public UISprite _deadTx2D = null;       // 广告精灵，该玩家死亡的时候显示
    protected int _count = 3;				// 死亡3s后复活的计数
    protected float _currentExp = 0f;       // 当前经验值
    public long _currentTime = 0;
    protected long _currentDeathTime = 0;
    protected long _currentDeathTx2DTime = 120;     // 死亡广告每一帧之间的持续时间
    protected long _currentDisplayTx2DTime = 0;
    protected bool _ifDeath = false;

    public void DestroyAll_bw()
    {
        if (_vipLevelLab != null)
        {
            Destroy(_vipLevelLab.gameObject);
            _vipLevelLab = null;
        }

        if (_expSlider != null)
        {
            Destroy(_expSlider.gameObject);
            _expSlider = null;
        }

        if (_lifeSlider != null)
        {
            Destroy(_lifeSlider.gameObject);
            _lifeSlider = null;
        }

        if (_headTx2D != null)
        {
            // The texture is cleared only when SetPlayerHeadImg_bw assigned the material, so that
            // material no longer references the head image after this object is destroyed.
            if(_headTx2D.material != null && _headTx2D.material.mainTexture != null && _ifSetImg)
            {
                _headTx2D.material.mainTexture = null;
            }
            Destroy(_headTx2D.gameObject);
            _headTx2D = null;
        }

        if (_deadTx2D != null)
        {
            Destroy(_deadTx2D.gameObject);
            _deadTx2D = null;
        }

        if (_nameLab != null)
        {
            Destroy(_nameLab.gameObject);
            _nameLab = null;
        }

        Destroy(this.gameObject);
    }

    // 玩家头像
    public void SetPlayerHeadImg_bw(string img)
    {
        if(_headTx2D != null && !string.IsNullOrEmpty(img))
        {
            // The material comes from the MaterialRenderMgr_bw singleton, and depth 15 is applied
            // only if one was returned; _ifSetImg is set either way.
            _headTx2D.material = MaterialRenderMgr_bw.Instance.ObtainTextureMaterial_bw(img, _headTx2D, true);
            if (_headTx2D.material != null)
            {
                _headTx2D.depth = 15;
            }

            _ifSetImg = true;
        }
    }

    // 玩家名称
    public void SetPlayerName_bw(int level, string name)
    {
        if(_nameLab != null)
        {
            _nameLab.text = "Lv" + level.ToString() + " " + name;
        }
    }

    // 玩家VIP等级
    public void SetPlayerVipLevel_bw(int level)
    {
        if(_vipLevelLab != null)
        {
            _vipLevelLab.text = level.ToString();
        }
    }

    // 玩家经验条设置
    public void SetPlayerExp_bw(float v)
    {
        if (_expSlider != null)
        {
            // Same clamp as the life bar: 0.02 becomes 0.05 so a tiny positive value still shows,
            // while 0 and negatives pass through.
            if (v < 0.05f && v > 0)
            {
                v = 0.05f;
            }

            _currentExp = v;
            _expSlider.sliderValue = v;
        }
    }

    void Start()
    {
        _currentTime = Game.GainServerTimeInMills_bw();
    }

    // 该死亡广告处理
    void Update()
    {
        if (_ifDeath && _count > 0)
        {
            // Alternates show and hide phases, each ending once more than 120 ms times _count has
            // passed since the last change. After Death_bw with _count 3: show after 360 ms (count
            // 2), hide after 240, show after 240 (count 1), hide after 120, show after 120 (count
            // 0), then the next frame hides the whole object.
            if (_ifDisplayDeathTx2D && (Game.GainServerTimeInMills_bw() - _currentDisplayTx2DTime) > _currentDeathTx2DTime * _count)
            {
                _deadTx2D.gameObject.SetActiveRecursively(true);
                _ifDisplayDeathTx2D = false;
                _count--;

                _currentDisplayTx2DTime = Game.GainServerTimeInMills_bw();
            }
            else
            {
                if ((Game.GainServerTimeInMills_bw() - _currentDisplayTx2DTime) > _currentDeathTx2DTime * _count)
                {
                    _deadTx2D.gameObject.SetActiveRecursively(false);

                    _currentDisplayTx2DTime = Game.GainServerTimeInMills_bw();
                    _ifDisplayDeathTx2D = true;
                }
            }
        }
        else if(_ifDeath && _count <= 0)
        {
            this.Visible = false;
            _ifDeath = false;
        }

        // Outside a blink, any leftover death image is hidden unless DeathFork_bw pinned it.
        if (!_ifDeath && _deadTx2D != null && _deadTx2D.gameObject.active && !_ifDeathImgDisplay)
        {
            _deadTx2D.gameObject.SetActiveRecursively(false);
        }
    }

    // 玩家生命值减少
    public void SetPlayerLife_bw(float oldv, float newv)
    {
		if (_lifeSlider != null)
		{
            if (newv < _lifeLimite && newv > 0)
            {
                newv = _lifeLimite;
            }

			// The bar animates from oldv to newv; a positive newv also cancels a pending blink.
			_lifeSlider.Set(oldv, newv, null);
			_currentLife = newv;

            if (newv > 0)
            {
                _ifDeath = false;
            }
		}
    }
    // 1秒内死亡
    public void DeathFork_bw(float v)
    {
        if (_lifeSlider != null)
        {
            // Drops the bar straight to 0 and pins the death image with no blink.
            _lifeSlider.Set(v, 0, null);
            
        }

        if(_deadTx2D != null)
        {
            _deadTx2D.gameObject.SetActiveRecursively(true);
            _ifDeathImgDisplay = true;
        }
    }

    // 角色重生
    public void Reborn_bw()
    {
        if (_deadTx2D != null)
        {
            _deadTx2D.gameObject.SetActiveRecursively(false);
        }
        // Clears the pin and sets the experience bar to 0.9999.
        _ifDeathImgDisplay = false;

        if (_expSlider != null)
        {
            _currentExp = 0.9999f;
            _expSlider.sliderValue = _currentExp;
        }
    }

    // 1秒外死亡
    public void Death_bw(float v)
    {
        // Without a death image there is nothing to blink, so the UI is hidden at once.
        if (_deadTx2D != null)
        {
            if (_lifeSlider != null)
            {
                _lifeSlider.Set(v, 0, null);
            }

            _count = 3;
            _ifDeath = true;
            _ifDisplayDeathTx2D = true;
            _currentDeathTime = Game.GainServerTimeInMills_bw();
        }
        else
        {
            this.Visible = false;
        }
    }

    public bool Visible
    {
        get { return this.gameObject.active; }
        set 
        {
            // Activation changes only when it differs, but the death state is always cleared;
            // showing needs _deadTx2D assigned, since it is hidden unconditionally.
            if (value != this.gameObject.active)
            {
                this.gameObject.SetActiveRecursively(value);
            }

            _ifDeath = false;
            if (value)
            {
                _deadTx2D.gameObject.SetActiveRecursively(false);
            }
        }
    }
}
