using System.Collections.Generic;

/// <summary>
/// 动作指令: 指令参数按名字存取("type"、"action"、"direction"、"stop_point"...), 由ActionMgr_bw排队执行
/// </summary>
public class ModelComm_bw : Dictionary<string, object>
{
}
