/*
 * One land entry: Init shows the land's name and the occupying union's name, and a click asks to
 * enter that land's city.
 */
using UnityEngine;
using socket_struct;

/// <summary>
/// 团战界面的一块领地: 领地和占领的公会; 点击进入这块领地的皇城
/// </summary>
public class TeamBattleLandItem_bw : MonoBehaviour
{
    public UILabel _LandLbl;
    public UILabel _OccupierLbl;

    /// <summary>
    /// Kept from Init so that OnClick can send the id without the land object.
    /// </summary>
    private int _landId;

    public void Init(StructNewLand land)
    {
        _landId = land.landId;
        // landId is used directly as the row index into the land table.
        _LandLbl.text = (string)ExlDataMgr.TradeUnionLand.GetRowByIndex(land.landId).GetRowField(ExlField_TradeunionLand.Name);
        _OccupierLbl.text = Game.TradeUnionMgr.GetUnionNameById(land.occupierUnion);
    }

    void OnClick()
    {
        GameSendMsg.TeamBattleCityEnter(_landId);
    }
}
