/*
 * A one-shot guide overlay: it hides itself on Awake, and Display shows it and stores the
 * callback, or calls the callback at once when no texture is assigned. A click hides it, runs the
 * callback and destroys it.
 */
using UnityEngine;

public class UIOperateGuide_bw : MonoBehaviour
{
	public delegate void PlayEndCallback();
	private PlayEndCallback _callback;	
	
	public UITexture _texture;
	
    public bool Visible
    {
        get { return gameObject.active; }
        set
        {
            if (value != gameObject.active) {
                gameObject.SetActiveRecursively(value);
            }
        }
    }
	
	public void DestroyAll_bw()
	{
		if(_texture != null){
			Destroy(_texture.gameObject);
			_texture = null;
		}
		Destroy(this.gameObject);
	}
	
	public void Display(PlayEndCallback callback)
	{
		if(_texture != null){
			Visible = true;
			_callback = callback;
		}else{
			callback();
		}
	}
	
	private void OnClick()
	{
		Visible = false;
		if(_callback != null){
			_callback.Invoke();
		}
		DestroyAll_bw();
	}
	
	private void Awake()
	{
		Visible = false;
	}	
}
