/// <summary>
/// Integer battle type codes 0 to 5 with no gaps. BattleProperties_bw assigns the literals 0 and 1
/// directly.
/// </summary>
public class BattleSceneType_bw
{
	public const int BATTLE_TYPE_ENVIRONMENT  = 0;		  
	public const int BATTLE_TYPE_MULTIPLAYER  = 1;		
    public const int BATTLE_TYPE_RIVAL        = 2;      
    public const int BATTLE_TYPE_AI           = 3;      
    public const int BATTLE_TYPE_TOWER        = 4;
    public const int BATTLE_TYPE_CHALLENGE_AI = 5;   
}
