using UnityEngine;
using static ItemApplication;

/// <summary>
/// 装备打造测试界面
/// </summary>
public class EquipCraftTestUI : MonoBehaviour 
{

}
