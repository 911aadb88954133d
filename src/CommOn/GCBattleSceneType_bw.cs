// 战场中的战斗类型
public class GCBattleSceneType_bw
{
	/// <summary>
	/// Battle end conditions, 1–4. 0 is not defined.
	/// </summary>
	public const int GC_Time			= 1;		// 时间到
	public const int GC_GuaiWuCount		= 2;		// 怪物打完
	public const int GC_SceneCount		= 3;		// 场景次数打完
    public const int GC_KillGuaiWuCount = 4;		// 杀怪次数
}
