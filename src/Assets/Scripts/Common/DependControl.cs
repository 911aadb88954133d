/*
 * Bundle dependency table: Begin_bw rebuilds it from the dependency text and FindBundleDepends
 * looks a bundle up.
 */
using System.Collections.Generic;

/// <summary>
/// 资源包依赖表: 由依赖文件(bundleDepend)建立, 每行 "资源包$依赖包1$依赖包2..."
/// </summary>
public class DependControl : Singleton<DependControl>
{
    private Dictionary<string, List<string>> _Depends = new Dictionary<string, List<string>>();

    public void Begin_bw(string text)
    {
        // Cleared first, so each call replaces the whole table; null or empty text leaves it
        // empty.
        _Depends.Clear();
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        foreach (string line in text.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            string[] items = line.Split(new char[] { '$' }, System.StringSplitOptions.RemoveEmptyEntries);
            // A line with a bundle name and no dependencies is skipped, so that bundle returns
            // null; a repeated name keeps its last line.
            if (items.Length > 1)
            {
                List<string> depends = new List<string>();
                for (int i = 1; i < items.Length; i++)
                {
                    depends.Add(items[i]);
                }
                _Depends[items[0]] = depends;
            }
        }
    }

    /// <summary>
    /// 资源包依赖的包, 没有依赖时为null
    /// </summary>
    public List<string> FindBundleDepends(string asset)
    {
        List<string> depends;
        // The stored list itself is returned, so a caller that changes it changes the table.
        return asset != null && _Depends.TryGetValue(asset, out depends) ? depends : null;
    }
}
