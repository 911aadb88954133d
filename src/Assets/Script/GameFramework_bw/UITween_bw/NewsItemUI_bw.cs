/*
 * Server-list entry. InitData_bw keeps index, server id, address and parent screen for later
 * selection, and fills whichever of its labels, state icon and marks are assigned; unassigned ones
 * are skipped.
 */
using UnityEngine;

/// <summary>
/// 选服列表的一项: 服名、说明、状态, 有角色/推荐时显示标记; 选中由 UIRadioButton 通知选服界面
/// </summary>
public class NewsItemUI_bw : MonoBehaviour
{
    public UILabel _NameLbl;            //服名
    public UILabel _DescLbl;            //说明
    public UISprite _StateSprite;       //状态图标
    public string[] _StateSprites;      //各状态的图标名(按 state 下标)
    public GameObject _RoleMark;        //本服有角色
    public GameObject _RecommendMark;   //推荐服

    public int _Index;
    public int _ServerId;
    public string _ServerIp;
    public GameObject _Parent;          //选服界面

    public void InitData_bw(string name, int roles, string desc, int state, int recommend, int index, int serverId, string serverIp, GameObject parent)
    {
        _Index = index;
        _ServerId = serverId;
        _ServerIp = serverIp;
        _Parent = parent;
        if (_NameLbl != null)
        {
            _NameLbl.text = name;
        }
        if (_DescLbl != null)
        {
            _DescLbl.text = desc;
        }
        // state indexes _StateSprites; a state outside the array, e.g. 3 with three names, leaves
        // the current icon unchanged.
        if (_StateSprite != null && _StateSprites != null && state >= 0 && state < _StateSprites.Length)
        {
            _StateSprite.spriteName = _StateSprites[state];
        }
        if (_RoleMark != null)
        {
            // Marks show only for values above 0, so 0 or a negative value hides them.
            _RoleMark.SetActive(roles > 0);
        }
        if (_RecommendMark != null)
        {
            _RecommendMark.SetActive(recommend > 0);
        }
    }
}
