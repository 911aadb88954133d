/// <summary>
/// NPC配置(NPC表的一行, LoadConfig_bw 按列名填入)
/// </summary>
public class NpcPojo_bw : BasePojo_bw
{
    private string _tex2;

    /// <summary>
    /// NPC名字(NpcName列, 即 Name)
    /// </summary>
    public string NpcName
    {
        get { return Name; }
        set { Name = value; }
    }

    /// <summary>
    /// 对话头像贴图路径("0"/"-1"表示没有)
    /// </summary>
    public string Tex_2
    {
        get { return _tex2; }
        set { _tex2 = value; }
    }
}
