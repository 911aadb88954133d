/*
 * Keeps its GameObject alive across scene loads; Update does nothing.
 */
using UnityEngine;

public class PowerGold : MonoBehaviour {

	void Start () {
	  
        DontDestroyOnLoad(gameObject);
	}
	
	void Update () {
	
	}
}
