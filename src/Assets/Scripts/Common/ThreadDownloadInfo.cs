/// <summary>
/// 一路并行加载资源包的进度
/// </summary>
public class ThreadDownloadInfo
{
    public bool _inLoading; //加载中
    public int _cout;       //已加载个数
}
