/// <summary>
/// CK渠道充值档位 (由渠道返回的计费信息解析)
/// </summary>
public class CKPayPo
{
    public string payId;    //道具ID
    public string name;     //说明
    public string price;    //价格
    public string type;     //道具类型
}
