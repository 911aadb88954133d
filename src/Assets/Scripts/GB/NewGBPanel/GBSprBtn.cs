/*
 * Holds an array of tab sprite objects; both of its methods are empty.
 */
using UnityEngine;

public class GBSprBtn : MonoBehaviour
{
    public GameObject[] TabSpr;
    void Start()
    {
    }
    void UpdateTabSpr()
    {
    }
}
