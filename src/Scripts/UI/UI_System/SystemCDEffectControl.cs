using UnityEngine;

public class SystemCDEffectControl : MonoBehaviour
{
	public GameObject _effect;
	public int _CDType = 1;
	
	private TimeWaterCup _waterCup;
	
    // Use this for initialization
	void Start () 
	{
		// The effect always starts hidden when this component starts.
		_effect.SetActive( false );
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
