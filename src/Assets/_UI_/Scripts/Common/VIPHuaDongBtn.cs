/*
 * Holds the direction tag, "Lift" or "Right", which VIP.HuaDongBtn reads from this field.
 */
using UnityEngine;
public class VIPHuaDongBtn : MonoBehaviour
{
    public string name;
     void Start()
     {
     }
     void Update()
     {
     }
}
