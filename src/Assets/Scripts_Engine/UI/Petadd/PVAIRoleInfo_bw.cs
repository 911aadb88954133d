/*
 * Fills one opponent row in a player-versus-AI list from a StructPvaiPlayer. When the row is
 * touched and daily attempts remain, it starts a match against that player's role id.
 */
using socket_struct;

using UnityEngine;

public class PVAIRoleInfo_bw : MonoBehaviour
{
	public UILabel _Rank;
	public UILabel _NameLabel;
	public UILabel _Level;
	public UISprite _RoleSprite;

	socket_struct.StructPlayerInfo _Player;

	public void Init_bw(StructPvaiPlayer player)
	{
		_Player = player.playerInfo;
		_Rank.text = player.rank.ToString();
		_NameLabel.text = player.playerInfo.role_name;
		_Level.text = "Lv" + player.playerInfo.role_level.ToString();
		_RoleSprite.spriteName = GetTextureNameByOccupation_bw(player.playerInfo.profession);

		// Deactivates the sprite's whole hierarchy and then reactivates only the sprite's own
		// object, leaving any children inactive.
		_RoleSprite.gameObject.SetActiveRecursively(false);
		_RoleSprite.gameObject.active = true;
	}

	/// <summary>
	/// Professions 0, 1 and 2 map to fixed sprite names; any other value returns an empty name.
	/// </summary>
	string GetTextureNameByOccupation_bw(int occupation)
	{
		string textureName = string.Empty;
		if(occupation == 0)
		{
			textureName = "zhanshi-1";
		}
		else if(occupation == 1)
		{
			textureName = "yemanren-1";
		}
		else if(occupation == 2)
		{
			textureName = "nvqiang-2";
		}

		return textureName;
	}

	void onTouch_bw()
	{
		int cnt = Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_Pvai);
		// A daily count above zero is required. The player list is cleared before the start
		// request goes out; otherwise system text 4042 is shown.
		if (cnt > 0)
		{
			Game.PlayerInfoList.Clear();
			GameSendMsg.PvAIStart_bw(_Player.role_id, 1);
		}
		else
		{
			Game.ShowSystemText(GCGameText_bw.GC_Text_4042);
		}
	}
}
