/*
 * Only holds three image-button references set in the Inspector; it has no behaviour.
 */
using UnityEngine;

public class GardenLeixing : MonoBehaviour
{
    public UIImageButton Taiyang;
    public UIImageButton XinYunCao;
    public UIImageButton MoHun;
    // Use this for initialization
    void Start()
    {
    }
}
