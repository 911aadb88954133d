/*
 * Shows one choice in a row of selectable buttons. Init_bw fills its art, cost and name from an
 * AlchemyData_bw, and SetActive switches between the two cached sprites and the effect. A click
 * sends a create request for _Index only while the button is active.
 */
using UnityEngine;

public class AngelMainAngelBtn_bw : MonoBehaviour
{
    public UISprite _EffectSprite;
    public UISprite _Arrow;
    public UISprite _Sprite;
    public Gold _Money;
    public UILabel _LblName;
    private string _StrActiveSpriteName;
    private string _StrUnactiveSprteName;
    private int _Index = 0;
    private int _Active = 0;

    /// <summary>
    /// A null angle leaves every field as it was, so the sprite names that SetActive relies on stay
    /// unset until a call with a non-null angle.
    /// </summary>
    public void Init_bw(AlchemyData_bw angle, int k)
    {
        if (angle != null)
        {
            _StrActiveSpriteName = angle.GetActiveImage();
            _StrUnactiveSprteName = angle.GetUnActiveImage();
            _Sprite.spriteName = _StrUnactiveSprteName;
            _Money.Money = angle.GetMoney();
            _LblName.text = angle.GetItemName_bw();
            _Index = k;
            _EffectSprite.gameObject.SetActiveRecursively(false);
        }
    }

    public int Active
    {
        get { return _Active; }
    }

    public void HideName_bw()
    {
        if (_LblName != null)
        {
            _LblName.gameObject.SetActiveRecursively(false);
        }

        if (_Money != null)
        {
            _Money.gameObject.SetActiveRecursively(false);
        }
    }
    public bool isNameActive()
    {
        if (_LblName != null)
        {
            return _LblName.gameObject.active;
        }
        return false;
    }
    public int Index
    {
        get { return _Index; }
        set { _Index = value; }
    }

    public void OnClick()
    {
        if (_Active == 1)  //开启后才可以点
        {
            GameSendMsg.AlchemyPowerCreate_bw(_Index);
        }
    }

    /// <summary>
    /// A value of 1 selects the active sprite, effect and arrow. Any other value, such as 0 or 2,
    /// takes the inactive look. The raw value is stored, so OnClick compares it with 1 again.
    /// </summary>
    public void SetActive(int active)
    {
        if (active == 1)
        {
            _Sprite.spriteName = _StrActiveSpriteName;
            _EffectSprite.gameObject.SetActiveRecursively(true);
            if (_Arrow != null)
            {
                _Arrow.spriteName = "jiantou-1";
            }
            
        }
        else
        {
            _Sprite.spriteName = _StrUnactiveSprteName;
            _EffectSprite.gameObject.SetActiveRecursively(false);
            if (_Arrow != null)
            {
                _Arrow.spriteName = "jiantou-2";
            }
            
        }
        // Resizes the sprite to the native size of the newly chosen image, since the active and
        // inactive images may differ.
        _Sprite.MakePixelPerfect();
        _Active = active;
    }
}
