/*
 * On click, reads the level from the parent VIP_Upgrade's VIP_leve label and, if it is positive,
 * sends a VIP award claim for that level.
 */
using UnityEngine;
public class VIP_Bt : MonoBehaviour
{
    void Start()
    {
    }
    void Update()
    {
    }

    void OnClick()
    {
        VIP_Upgrade tm = transform.parent.GetComponent<VIP_Upgrade>();
        int Levle = int.Parse(tm.VIP_leve.text);
        if (Levle > 0)
        {
            GameSendMsg.VipAwardGet_bw(Levle);
        }
    }
}
