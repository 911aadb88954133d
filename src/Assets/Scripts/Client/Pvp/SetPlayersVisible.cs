/*
 * Opens the city UI through GameCityMgr_bw on enable and closes it on disable, when an instance
 * exists.
 */
using UnityEngine;

public class SetPlayersVisible : MonoBehaviour {
	public Component	targetCity;


	void OnDisable()
	{
		if( GameCityMgr_bw.Instance != null )
		{
			GameCityMgr_bw.Instance.CloseGameCityUI_bw( );
		}
	}

	void OnEnable()
	{
		if( GameCityMgr_bw.Instance != null )
		{
			GameCityMgr_bw.Instance.OpenGameCityUI_bw( );
		}
	}
}
