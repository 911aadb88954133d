/*
 * Holds one gift entry's three labels, its receive button and its numeric and string gift ids,
 * with no behaviour.
 */
using UnityEngine;
using System.Timers;

public class GB_GiftPrefabUI : MonoBehaviour
{
   public int GbAgiftId;
   public string SnsGbAgiftId;
   public UILabel Text_1;
   public UILabel Text_2;
   public UILabel Text_3;
   public UIImageButton ReceiveBt;
   public UILabel ReceiveBtnLab;
    // Use this for initialization
    void Start()
    {

    }
}
