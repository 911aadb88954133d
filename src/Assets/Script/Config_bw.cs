/// <summary>
/// 界面控件名
/// </summary>
public static class Config_bw
{
    public const string strBT_GBActivityBtn = "GBActivityBtn";  //公告活动按钮
}
