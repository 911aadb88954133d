/*
 * Holds scene flags keyed by int for a grid object; Full turns true once the dictionary holds four
 * or more entries.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 地图标志点容器
/// </summary>
public class BattleMapItemCtrl : MonoBehaviour
{
    public GameObject mUIGrid;
    public Dictionary<int, SceneFlag> mSceneFlags = new Dictionary<int, SceneFlag>();

    public bool Full
    {
        get
        {
            return mSceneFlags.Count >= 4;
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
