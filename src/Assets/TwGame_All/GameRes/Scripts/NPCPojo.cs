/*
 * Drop entry: item type, id and chance in ten-thousandths.
 */
using UnityEngine;
using System;

public class DropOutPo_bw
{
    public int Type;   //物品类型 
    public int Id;     //物品ID
    public int Probability;  //概率(万分之)   

   
}
