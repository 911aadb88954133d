/*
 * Holds five public UILabel references for an auto-fight item and has no behaviour of its own.
 */
using UnityEngine;

public class AutoFightItem_bw : MonoBehaviour 
{
	
	public UILabel _nameLab;
	public UILabel _expLab;
	public UILabel _strLab;
	public UILabel _orderLab;
    public UILabel _awardLab;
}
