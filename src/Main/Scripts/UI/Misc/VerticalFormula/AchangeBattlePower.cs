/*
 * The battle-power popup, which runs two tween chains that call each other by message name.
 * TweenPosTo rises to y -110, then settles to -75 and sends "EndTweenPos" to ChangeAttr. TweenPos
 * dips to -120, snaps back to 0 and hides the object. The bol and boldown flags tell
 * BattlePowerChangeUI which phase the popup is in.
 */
using UnityEngine;

public class AchangeBattlePower : MonoBehaviour
{
    public UILabel NumLab;
    public GameObject ChangeAttr;
    public GameObject EffectParents;
    public GameObject EffectPrefab;
    public GameObject Effect;
    /// <summary>
    /// bol becomes true once the exit chain has started snapping back; boldown is true during the
    /// exit dip. BattlePowerChangeUI restarts the rise only when one of them is set.
    /// </summary>
    public bool bol = false;
    public bool boldown = false;

	void Start () 
	{
	
	}

	void Update ()
	{
	
	}


    // 爆炸效果添加
    public void CreatEffect()
    {
        // Storing the created effect lets the caller check Effect for null so the explosion is
        // added only once.
        Effect = NGUITools.AddChild(EffectParents, EffectPrefab);
    }

    //隐藏
    private void EndTweenPosition()
    {
        gameObject.SetActive(false);
    }
    
    //销毁
    private void TweenColorEnd()
    {
        Destroy(gameObject);
    }

    // 移动到下面
    private void TweenPosdown()
    {
        Vector3 vector3 = new Vector3(0f, -75f, 0f);
        // BattlePowerChangeUI sets ChangeAttr to itself, so this message starts its number
        // count-up.
        TweenPosition.Begin(gameObject, 0.05f, vector3, ChangeAttr, "EndTweenPos", UITweener.Method.Linear);
    }

    // 上移
    public void TweenPosTo()
    {
        bol = false;

        Vector3 vector3 = new Vector3(0f, -110f, 0f);
        TweenPosition.Begin(gameObject, 0.2f, vector3, gameObject, "TweenPosdown", UITweener.Method.Acceler);
    }

    // 上移
    public void TweenPos()
    {
        boldown = true;

        Vector3 vector3 = new Vector3(0f, -120f, 0f);
        // When this tween finishes it calls TweenPosUp on this object.
        TweenPosition.Begin(gameObject, 0.2f, vector3, gameObject, "TweenPosUp", UITweener.Method.Acceler);
    }

    private void TweenPosUp()
    {
        boldown = false;
        bol = true;

        Vector3 vector3 = new Vector3(0f, 0f, 0f);
        TweenPosition.Begin(gameObject, 0.05f, vector3, gameObject, "EndTweenPosition", UITweener.Method.Acceler);
    }
}
