/// <summary>
/// 副本中某种怪物的数量统计(扫荡/挂机显示)
/// </summary>
public class MonsterData_bw
{
    public int ID;
    public string name;
    /// <summary>
    /// How many monsters with this ID are in the scene given by sceneid.
    /// </summary>
    public int num;
    /// <summary>所在副本</summary>
    public int sceneid;
}
