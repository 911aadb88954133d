using UnityEngine;

/// <summary>
/// 货币不足的提示框: Name 显示提示文字, count 是不足的种类(1 金币, 2 功勋, 3 灵石, 4 碎片);
/// 同一时间只弹一个(Game.DragonPearlMgr._finestone), 关闭后才能再弹
/// </summary>
public class PetMoneyOrItemNotmUI : MonoBehaviour
{
    public int count;       //不足的种类
    public UILabel Name;    //提示文字

    void OnClickClose()
    {
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        Game.DragonPearlMgr._finestone = false;
    }
}
