/*
 * Assigning Money stores it and refreshes the label text through MoneyWan; reading it never
 * touches the label.
 */
using UnityEngine;

//钱数控件: 设置Money就刷新子节点上的文字, 超过m_UpperLimitToCut以"万"显示
public class Gold : MonoBehaviour
{
    public UILabel _Label;
    public long m_UpperLimitToCut = 10000;
    private long _Money;

    public long Money
    {
        get { return _Money; }
        set
        {
            _Money = value;
            if (_Label == null)
            {
                // Falls back to the first child UILabel once, when none was assigned.
                _Label = GetComponentInChildren<UILabel>();
            }
            if (_Label != null)
            {
                _Label.text = MoneyWan.CreatWanMoney(_Money, m_UpperLimitToCut);
            }
        }
    }
}
