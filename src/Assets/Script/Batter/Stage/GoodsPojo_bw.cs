/*
 * Holds one Cargo-table row for a scene item: its kind in CargoType, its look and movement, an
 * amount read by kind, and up to ten drop entries. Every member is a plain property with no logic
 * of its own, so effects and drops are worked out by the code that reads them.
 */
using UnityEngine;

/// <summary>
/// 场景物品数据(Cargo表): 宝箱、血包、金钱、传送门等
/// </summary>
public class GoodsPojo_bw : BasePojo_bw
{
    /// <summary>
    /// 物品效果(CargoType)
    /// </summary>
    public enum effectOperate
    {
        /// <summary>打破后产出物品</summary>
        produce = 1,
        /// <summary>
        /// Members start at 1 and are explicit, so a CargoType of 0 matches none of them.
        /// </summary>
        blood = 2,
        attack = 3,
        money = 4,
        /// <summary>传送(切换场景)</summary>
        trigger = 5,
        /// <summary>怪物掉落的金钱</summary>
        monsterMoney = 6,
    }

    /// <summary>
    /// Read-only alias of the base Id.
    /// </summary>
    public int ID
    {
        get { return Id; }
    }

    public int CargoType { get; set; }
    /// <summary>动作树Id(Cartoon表)</summary>
    public int CartoonModel { get; set; }
    public string Clothes_1 { get; set; }
    public string Clothes_2 { get; set; }
    /// <summary>移动方式(MoveSpeed表)</summary>
    public int Move { get; set; }
    /// <summary>数量(金钱数/回血万分比)</summary>
    public int Number { get; set; }
    /// <summary>拾取特效</summary>
    public int SpecialEffects { get; set; }

    #region 产出: Output_n类型, Op_n物品Id, Pro_n概率(万分之)
    /// <summary>
    /// Ten fixed triples. Pro_n is in ten-thousandths, e.g. 2500 gives Op_n a 25% chance.
    /// </summary>
    public int Output_1 { get; set; }
    public int Op_1 { get; set; }
    public int Pro_1 { get; set; }
    public int Output_2 { get; set; }
    public int Op_2 { get; set; }
    public int Pro_2 { get; set; }
    public int Output_3 { get; set; }
    public int Op_3 { get; set; }
    public int Pro_3 { get; set; }
    public int Output_4 { get; set; }
    public int Op_4 { get; set; }
    public int Pro_4 { get; set; }
    public int Output_5 { get; set; }
    public int Op_5 { get; set; }
    public int Pro_5 { get; set; }
    public int Output_6 { get; set; }
    public int Op_6 { get; set; }
    public int Pro_6 { get; set; }
    public int Output_7 { get; set; }
    public int Op_7 { get; set; }
    public int Pro_7 { get; set; }
    public int Output_8 { get; set; }
    public int Op_8 { get; set; }
    public int Pro_8 { get; set; }
    public int Output_9 { get; set; }
    public int Op_9 { get; set; }
    public int Pro_9 { get; set; }
    public int Output_10 { get; set; }
    public int Op_10 { get; set; }
    public int Pro_10 { get; set; }
    #endregion

    /// <summary>剧情中创建的物品对象</summary>
    public GameObject GObj { get; set; }
}
