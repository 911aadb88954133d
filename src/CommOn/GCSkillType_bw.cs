/// <summary>
/// Two skill type codes, 1 and 2. No code is zero.
/// </summary>
public class GCSkillType_bw
{
	public const int GC_Zhudong = 1;	// 主动技能
	public const int GC_Beidong = 2;	// 被动技能 
}
