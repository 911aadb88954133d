/*
 * Base for panels that slide in and out with an NGUI TweenPosition. EnterScene shows the panel and
 * tweens it to _EnterTo, while OutSceneRight and OutSceneLeft tween it to _RightTo or _LeftTo. The
 * tweens' finish callbacks run the optional delegates.
 */
using UnityEngine;

public class UITweenPosition : MonoBehaviour
{
	public delegate void DHandler_bw();			
	
	public DHandler_bw _OutSceneHandler;	
	
	public DHandler_bw _EnterSceneEndHandler;
	
	public DHandler_bw _EnterSceneHandler;
	
	public bool _MovedActive;
	
	public Vector3 _RightTo = Vector3.zero;
	public Vector3 _LeftTo = Vector3.zero;
	
	public Vector3 _EnterTo = Vector3.zero;
	public float _MoveDuration = 1;
	
	public bool Visible
	{
		get { return gameObject.active; }
        // Besides toggling the object, every change looks up the object named "SelectServerlist"
        // and reapplies each gate button's new-server marker from its QufuId.
        set 
		{
			gameObject.SetActive(value);
            GameObject TempSelectServerList = GameObject.Find("SelectServerlist");

            if(TempSelectServerList != null)
            {
                SelectServerUI_bw TempSelectData = TempSelectServerList.GetComponent<SelectServerUI_bw>();
                if(TempSelectData != null && TempSelectData._SeList != null)
                for(int i=0;i< TempSelectData._SeList.Length;i++ )
                {
                    int newqufuBol = TempSelectData._SeList[i].GetComponent<ServerItemUI_bw>().QufuId;
                    TempSelectData._SeList[i].GetComponent<ServerItemUI_bw>().Skip_bw(newqufuBol);
                   
                }
                
            }
        }
	}

    
	
	private void OutSceneHandler()	
	{
		// After an exit tween, the panel's active state becomes _MovedActive: false hides it and
		// true leaves it shown.
		if ( Visible != _MovedActive )
			Visible = _MovedActive ;
		
		if( _OutSceneHandler != null )
			_OutSceneHandler();
	}
	
	public void OutSceneRight()	
	{
		TweenPosition tp = TweenPosition.Begin(gameObject, _MoveDuration, _RightTo);
		// The tween calls the handler by this name, so renaming OutSceneHandler or
		// EnterSceneHandler breaks the callback.
		tp.callWhenFinished = "OutSceneHandler";
	}
    public void OutSceneLeft()
    {
        TweenPosition tp = TweenPosition.Begin(gameObject, _MoveDuration, _LeftTo);
        tp.callWhenFinished = "OutSceneHandler"; 
    }
	
	public void EnterSceneHandler()
	{
		if( _EnterSceneEndHandler != null )
			_EnterSceneEndHandler();
	}	
	
	public void EnterScene()
	{
		Visible = true;		
		TweenPosition tp = TweenPosition.Begin(gameObject, _MoveDuration, _EnterTo);
		tp.callWhenFinished = "EnterSceneHandler";
		
		// Runs as the tween starts; _EnterSceneEndHandler waits for EnterSceneHandler at the end.
		if(_EnterSceneHandler != null)
			_EnterSceneHandler();
	}
}
