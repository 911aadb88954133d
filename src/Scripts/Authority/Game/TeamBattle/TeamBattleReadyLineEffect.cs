using UnityEngine;
using EasyMotion2D;
public class TeamBattleReadyLineEffect : MonoBehaviour
{
    /// <summary>
    /// Nothing in this class assigns this field, so it must be set in the Unity inspector.
    /// </summary>
    public EasyMotion2D.SpriteRenderer render;
    private float currTime;
    private float stander = 1;
    Vector3 f;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
