/*
 * Appends a prefab instance as the last page of a UIPageSliderMgr_bw, places it one width past the
 * previous page and swaps in a pages array one element longer.
 */
using UnityEngine;

/// <summary>
/// 翻页工具
/// </summary>
public static class UIPageSliderTools_bw
{
    /// <summary>
    /// 在翻页器末尾加一页(由预设生成, 页宽 pageWidth), 返回新页
    /// </summary>
    public static GameObject AddGameBattleMapOnePage(UIPageSliderMgr_bw mgr, GameObject prefab, int pageWidth)
    {
        GameObject page = NGUITools.AddChild(mgr.gameObject, prefab);
        int index = mgr.pages == null ? 0 : mgr.pages.Length;
        // Example: with 2 pages and width 640, the new page sits at x = 1280.
        page.transform.localPosition = new Vector3(index * pageWidth, 0f, 0f);

        GameObject[] pages = new GameObject[index + 1];
        if (index > 0)
        {
            System.Array.Copy(mgr.pages, pages, index);
        }
        pages[index] = page;
        mgr.pages = pages;
        mgr.pageWidth = pageWidth;
        if (index == 0)
        {
            mgr.pageCell0 = page;
        }
        return page;
    }
}
