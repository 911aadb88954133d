using UnityEngine;

public class SetClosePerfeb : MonoBehaviour {
    public GameObject SetGM;  
    public GameObject SetSZ;
    /// <summary>
    /// Hides Object.name, so the match is on this inspector string, not the GameObject name.
    /// </summary>
    public string name;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    private void OnClick()
    {
        if (name == "SetGM")
        {
            // Removed within this frame, not at the end of it.
            DestroyImmediate(SetGM);
        }
        if (name == "SetSZ")
        {
            DestroyImmediate(SetSZ);
        }
    }
}
