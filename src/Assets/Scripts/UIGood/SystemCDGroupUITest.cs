using UnityEngine;

using static ItemApplication;

/// <summary>
/// Start and Update have empty bodies, so this component runs no logic.
/// </summary>
public class SystemCDGroupUITest : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
