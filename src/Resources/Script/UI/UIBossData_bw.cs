/*
 * Drives a boss health display made of stacked bars, splitting total life into equal per-bar
 * chunks. SetLife subtracts damage, works out which bar was showing and hands off to DisplayLife,
 * which animates only the part of that bar that was lost. When the slider animation ends,
 * BarEndHandler calls DisplayLife again while OldLife is still above CurrentLife, so damage
 * spanning several bars plays out one bar at a time, recoloring the front and back sprites each
 * pass. Init must run before SetLife, because it sets the per-bar size.
 */
using UnityEngine;

public class UIBossData_bw : UIPlayerData_bw
{
    public BattlePlayerInfoDisplayModel_bw _bossInfoDisplayModel;
    private int _initialLife;

    /// <summary>
    /// Life covered by one bar, rounded up: Init with life 1000 and 3 bars gives ceil(333.33) =
    /// 334.
    /// </summary>
    private float _perSliderLife;
    private float _currentBossLife;
    /// <summary>
    /// Life the bars currently show; each DisplayLife pass lowers it by one bar's share of the loss
    /// until it reaches CurrentLife.
    /// </summary>
    private float m_OldLife;

    [HideInInspector]
    public long _currentTime;

    /// <summary>
    /// Seconds since the last life change; in time mode the display hides once this exceeds
    /// _totalDispalyTime.
    /// </summary>
    private float _currentDispalyTime = 0;
    private int _totalSliderCount = 1;
    public float _totalDispalyTime = 0.2f;
    public string[] _colorSpriteNames;
    public string _bottomSpriteName;

    /// <summary>
    /// Number of the bar being shown, counted from 1 at the bottom; it picks the sprite colors and
    /// the count label.
    /// </summary>
    private int _currentLifeSliderCount;

    public UILabel _lifeSliderCountLab;
    public UISprite _lifeSliderCountSprite;
    public UIFilledSprite _lifeSliderBackSprite;
    public UIFilledSprite _lifeSliderForegroundSprite;

    /// <summary>
    /// Destroys each part's object and clears its reference, then destroys the root. The head
    /// texture is detached from its material first, but only when _ifSetImg is set.
    /// </summary>
    public void DestroyAll_bw()
    {
        if (_lifeSlider != null)
        {
            GameObject.Destroy(_lifeSlider.gameObject);
            _lifeSlider = null;
        }

        if (_vipLevelLab != null)
        {
            GameObject.Destroy(_vipLevelLab.gameObject);
            _vipLevelLab = null;
        }

        if (_expSlider != null)
        {
            GameObject.Destroy(_expSlider.gameObject);
            _expSlider = null;
        }

        if (_lifeSliderBackSprite != null)
        {
            GameObject.Destroy(_lifeSliderBackSprite.gameObject);
            _lifeSliderBackSprite = null;
        }

        if (_lifeSliderForegroundSprite != null)
        {
            GameObject.Destroy(_lifeSliderForegroundSprite.gameObject);
            _lifeSliderForegroundSprite = null;
        }

        if (_headTx2D != null)
        {
            if (_headTx2D.material != null && _headTx2D.material.mainTexture != null && _ifSetImg)
            {
                _headTx2D.material.mainTexture = null;
            }
            GameObject.Destroy(_headTx2D.gameObject);
            _headTx2D = null;
        }

        if (_deadTx2D != null)
        {
            GameObject.Destroy(_deadTx2D.gameObject);
            _deadTx2D = null;
        }

        if (_nameLab != null)
        {
            GameObject.Destroy(_nameLab.gameObject);
            _nameLab = null;
        }

        GameObject.Destroy(gameObject);
    }

    public int TotalSliderCount
    {
        get { return _totalSliderCount; }
        set { _totalSliderCount = value; }
    }

    public int InitLife
    {
        get { return _initialLife; }
        set { _initialLife = value; }
    }

    public float PerSliderLife
    {
        get { return _perSliderLife; }
        set { _perSliderLife = value; }
    }

    public float CurrentLife
    {
        get { return _currentBossLife; }
        set { _currentBossLife = value; }
    }

    public float OldLife
    {
        get { return m_OldLife; }
        set { m_OldLife = value; }
    }

    /// <summary>
    /// Resets to full life across all bars. In display mode, SetLife(0) draws the full top bar at
    /// once (fraction 1 to 1); otherwise the display starts hidden.
    /// </summary>
    public void Init(int life, int count)
    {
        _currentLifeSliderCount = count;
        TotalSliderCount = count;
        InitLife = life;
        CurrentLife = InitLife;
        PerSliderLife = Mathf.Ceil(CurrentLife / TotalSliderCount);
        if (_bossInfoDisplayModel == BattlePlayerInfoDisplayModel_bw.DisplayModel)
        {
            SetLife(0);
        }
        else
        {
            Visible = false;
        }
    }

	void Start ()
    {
        _currentTime = Game.GainServerTimeInMills_bw();
	}

	void Update ()
    {
        // In time mode a shown display hides once _totalDispalyTime seconds pass without a life
        // change, since each change resets the timer.
        if (_bossInfoDisplayModel == BattlePlayerInfoDisplayModel_bw.TimeModel)
        {
            _currentDispalyTime += Time.deltaTime;
            if (Visible)
            {
                if (_currentDispalyTime > _totalDispalyTime)
                {
                    Visible = false;
                }
            }
        }

        if (_ifDeath)
        {
            // Death blink: the dead image alternates on and off, and each switch on decrements
            // _count. The wait between switches is _currentDeathTx2DTime times the remaining
            // _count in server milliseconds, so the waits shorten as _count falls.
            if (_count > 0)
            {
                if (_ifDisplayDeathTx2D)
                {
                    if (Game.GainServerTimeInMills_bw() - _currentDisplayTx2DTime > (_currentDeathTx2DTime) * _count)
                    {
                        _deadTx2D.gameObject.SetActiveRecursively(true);
                        _ifDisplayDeathTx2D = false;
                        _count--;
                        _currentDisplayTx2DTime = Game.GainServerTimeInMills_bw();
                    }
                }
                else
                {
                    if (Game.GainServerTimeInMills_bw() - _currentDisplayTx2DTime > (_currentDeathTx2DTime) * _count)
                    {
                        _deadTx2D.gameObject.SetActiveRecursively(false);
                        _currentDisplayTx2DTime = Game.GainServerTimeInMills_bw();
                        _ifDisplayDeathTx2D = true;
                    }
                }
            }
            else
            {
                // When the blinks are used up, the whole display hides and the death state ends.
                if (_count <= 0)
                {
                    Visible = false;
                    _ifDeath = false;
                }
            }
        }
        // Outside death, the dead image is forced off unless _ifDeathImgDisplay keeps it.
        if (_ifDeath == false)
        {
            if (_deadTx2D != null)
            {
                if (_deadTx2D.gameObject.active)
                {
                    if (_ifDeathImgDisplay == false)
                    {
                        _deadTx2D.gameObject.SetActiveRecursively(false);
                    }
                }
            }
        }
	}

    /// <summary>
    /// Values are fractions of one bar from 0 to 1. Sprites and the label are set from the current
    /// bar number before the animation starts. A nonzero target below _lifeLimite is raised to it,
    /// and BarEndHandler runs when the animation completes.
    /// </summary>
    public void SetBossLifeValue_bw(float ov, float nv)
    {
        SetSpriteBack(GetNextSliderSpriteName_bw(_currentLifeSliderCount));
        SetForeground(GetSliderSpriteName_bw(_currentLifeSliderCount));
        SetXueTiaoCountText(_currentLifeSliderCount);        
        if (_lifeSlider != null)
        {
            if (nv < _lifeLimite && nv > 0)
            {
                nv = _lifeLimite;
            }
            _lifeSlider.Set(ov, nv, new UISliderAnimation.CallbackHandler_bw(BarEndHandler));
            _currentLife = nv;
            if (nv > 0)
            {
                _ifDeath = false;
            }
        }
        _currentDispalyTime = 0;
    }
    /// <summary>
    /// Chains the next bar: while the shown life is still above the real life, another pass
    /// animates the next bar down.
    /// </summary>
    void BarEndHandler()
    {
        if (OldLife > CurrentLife)
        {
            DisplayLife();
        }
    }

    /// <summary>
    /// Animates one bar's share of the pending loss. With PerSliderLife 334, OldLife 1000 and
    /// CurrentLife 600: change is 400 and newlife is 1000 % 334 = 332. oldlife becomes 332 - 400,
    /// clamped to 0, and change is capped at 332. The bar runs from 332/334 to 0, OldLife becomes
    /// 668 and the bar count drops by one. The next pass gets 668 % 334 = 0, treated as a full bar,
    /// and animates 334 to 266.
    /// </summary>
    public void DisplayLife()
    {
        // Stops once the bottom bar has been used.
        if (_currentLifeSliderCount <= 0) return;
        float change = OldLife - CurrentLife;
        float newlife = PerSliderLife;
        float oldlife = PerSliderLife;
        if (change < 0)
        {
            change = 0;
        }
        if (change > 0)
        {
            newlife = OldLife % PerSliderLife;
            if (newlife == 0)
            {
                newlife = PerSliderLife;
            }
            oldlife = newlife - change;
            if (oldlife < 0)
            {
                oldlife = 0;
            }
            if (change > newlife)
            {
                change = newlife;
            }
        }
        if (Visible == false)
        {
            Visible = true;
        }
        SetBossLifeValue_bw(newlife / PerSliderLife, oldlife / PerSliderLife);
        OldLife -= change;
        _currentLifeSliderCount--;
    }

    /// <summary>
    /// Entry point for damage. It records the shown life and derives the bar number before
    /// subtracting, for example ceil(1000 / 334) = 3. Life is clamped at 0, and at 0 the bottom bar
    /// is selected and Death_bw runs instead of the bar animation.
    /// </summary>
    public void SetLife(int reduceValue)
    {
        _currentDispalyTime = 0;
        OldLife = CurrentLife;
        _currentLifeSliderCount = (int)Mathf.Ceil(CurrentLife / PerSliderLife);
        CurrentLife -= reduceValue;
        if (CurrentLife < 0)
        {
            CurrentLife = 0;
        }
        if (CurrentLife == 0)
        {
            _currentLifeSliderCount = 1;
            Death_bw(0.001f);
        }
        else
        {
            DisplayLife();
        }
    }

    public void SetSpriteBack(string sprite)
    {
        if (_lifeSliderBackSprite != null)
        {
            _lifeSliderBackSprite.spriteName = sprite;
        }
    }

    public void SetForeground(string sprite)
    {
        if (_lifeSliderForegroundSprite != null)
        {
            _lifeSliderForegroundSprite.spriteName = sprite;
        }
    }

    /// <summary>
    /// A count of 0 or less hides both the label and its companion sprite.
    /// </summary>
    public void SetXueTiaoCountText(int count)
    {
        if (_lifeSliderCountLab != null)
        {
            if (count > 0)
            {
                _lifeSliderCountLab.gameObject.SetActiveRecursively(true);
                SpriteChengVis = true;
                _lifeSliderCountLab.text = count.ToString();
            }
            else
            {
                _lifeSliderCountLab.gameObject.SetActiveRecursively(false);
                SpriteChengVis = false;
            }
        }
    }

    public bool SpriteChengVis
    {
        set
        {
            if (_lifeSliderCountSprite != null)
            {
                _lifeSliderCountSprite.gameObject.SetActiveRecursively(value);
            }
        }
    }

    /// <summary>
    /// Maps the bar number to a color cyclically and 1-based: with 3 colors, bars 1 and 4 both get
    /// index 0. Bar 0 gives -1 % 3 = -1, which fails the range check and returns empty.
    /// </summary>
    public string GetSliderSpriteName_bw(int count)
    {
        count--;
        if (_colorSpriteNames != null)
        {
            int index = count % _colorSpriteNames.Length;
            if (index >= 0 && index < _colorSpriteNames.Length)
            {
                return _colorSpriteNames[index];
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// Color of the bar underneath, used as the back sprite. Bar 1 or lower gets _bottomSpriteName;
    /// otherwise it takes the entry before the current bar's color, wrapping to the last entry.
    /// With 3 colors, bar 2 gives 1 - 1 = 0, matching GetSliderSpriteName_bw(1).
    /// </summary>
    private string GetNextSliderSpriteName_bw(int count)
    {
        count--;
        if (_colorSpriteNames != null)
        {
            if (count <= 0)
            {
                return _bottomSpriteName;
            }
            else
            {
                int index = count % _colorSpriteNames.Length;
                index = index - 1;
                if (index < 0)
                {
                    index = _colorSpriteNames.Length - 1;
                }
                if (index >= 0 && index < _colorSpriteNames.Length)
                {
                    return _colorSpriteNames[index];
                }
            }
        }
        return string.Empty;
    }
}
