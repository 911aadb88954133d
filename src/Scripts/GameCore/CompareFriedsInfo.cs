/*
 * IComparer for sorting StructFriend objects, such as with ArrayList.Sort. Friends with a higher
 * is_online come first, then those with a smaller got_energy, then a higher level, then a higher
 * fight_capacity; fully equal keys return 0.
 */
using UnityEngine;
using System.Collections;
using socket_struct;

public class CompareFriedsInfo : System.Collections.IComparer {
   
#region IComparer implementation

public int Compare (object arg0, object arg1)
{
		StructFriend infoArg0 = (StructFriend)arg0;
		StructFriend infoArg1 = (StructFriend)arg1;
		int onlineCompareValue = infoArg0.is_online.CompareTo( infoArg1.is_online );//是否在线
	
		int initValue1 = infoArg0.got_energy;
		int initValue2 = infoArg1.got_energy;
		// A got_energy of -1 is ranked as 1, so a friend with 0 sorts ahead of one with -1.
		if(initValue1 == -1 )
				initValue1 = 1;
		if(initValue2 == -1 )
				initValue2 = 1;
		int GotEnergyCompareValue = initValue1.CompareTo( initValue2);//是否领取友情
		int LevelCompareValue = infoArg0.level.CompareTo( infoArg1.level );//等级
		int CapacityompareValue = infoArg0.fight_capacity.CompareTo( infoArg1.fight_capacity);//战力值
		
		if(onlineCompareValue != 0)
			return -onlineCompareValue;
		if(GotEnergyCompareValue != 0)
			return  GotEnergyCompareValue;
		if(LevelCompareValue != 0)
			return  -LevelCompareValue;
		if(CapacityompareValue != 0)
			return  -CapacityompareValue;
		return 0 ;
	
}

#endregion
}
