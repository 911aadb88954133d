/*
 * Progress record for one copy worker; all fields are public and updated in place as files are
 * handled.
 */
using System.Collections.Generic;

/// <summary>
/// 一路并行复制首包资源到缓存的进度
/// </summary>
public class ThreadMoveAssetInfo
{
    public bool _inMove;                                                        //复制中
    public int _cout;                                                           //已处理个数
    public int _totalCount;                                                     //总个数
    public Dictionary<string, string> _fileInfo = new Dictionary<string, string>();  //已处理的 资源名->md5
}
