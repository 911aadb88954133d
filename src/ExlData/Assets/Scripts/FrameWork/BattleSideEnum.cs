/// <summary>
/// 角色信息栏所在的一边(作为UIPlayerDataPanel_bw的信息栏类型: 0大栏, 其他为小栏)
/// </summary>
public enum BattleSideEnum
{
    /// <summary>
    /// As an info bar type, 1 selects a small bar; only 0 selects the large bar.
    /// </summary>
    LEFT = 1,
}
