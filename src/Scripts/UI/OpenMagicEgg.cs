/*
 * When clicked, adds the egg panel prefab under MagicEggparent. If no parent is assigned, Start
 * looks it up by name.
 */
using UnityEngine;

public class OpenMagicEgg : MonoBehaviour {

    public GameObject MagicEggPrefab;
    public GameObject MagicEggparent;

	// Use this for initialization
    void Start()
    {
        if (MagicEggparent == null)
        {
            MagicEggparent = GameObject.Find("GameHallUI(Clone)");
        }
    }

    void OnClick()
    {
        GameObject instance = NGUITools.AddChild(MagicEggparent, MagicEggPrefab);
    }
}
