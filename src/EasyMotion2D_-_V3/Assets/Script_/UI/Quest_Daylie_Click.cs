using UnityEngine;

/// <summary>
/// 日常任务按钮的用途, QuestDay_bw 按它处理点击:
/// -1 放弃, 0 完成, 1 钻石完成, 2 刷新, 3 全部刷新
/// </summary>
public class Quest_Daylie_Click : MonoBehaviour
{
    public int ClickType;
}
