/*
 * Animates the color of an EasyMotion2D.SpriteRenderer on the same object from fromColor toward
 * toColor over duration seconds, then either turns back and forth (isLoop) or stops. Start sets
 * the sprite to fromColor and forces toColor's alpha to 0. Each Update recomputes per-channel
 * speeds from the two colors, duration and the direction sign isReversed, checks whether the
 * deciding channel has passed its range, then adds speed × deltaTime to each channel. The setters
 * restart the tween from fromColor.
 */
using UnityEngine;
using EasyMotion2D;

public class TweenColorRender : MonoBehaviour {
	
	public Color fromColor = Color.white;
	
	public Color toColor = Color.white;
		
	public float duration = 5.0f;
	
	public bool isLoop = true;
	
	private EasyMotion2D.SpriteRenderer _sprite; 
	
	private float _mRedSpeed;
	private float _mGreenSpeed;
	private float _mBlueSpeed;
	private float _mAlphaSpeed;
	
	private int isReversed = 1;

	// Use this for initialization
	void Start () {
		if (_sprite == null)
			_sprite = GetComponent<EasyMotion2D.SpriteRenderer>();
		if (_sprite != null)
		{
			_sprite.color = fromColor;
			toColor.a = 0;
			// duration must be nonzero, since float division by 0 yields infinity or NaN instead
			// of throwing.
			_mRedSpeed = (toColor.r - fromColor.r) / duration;
			_mGreenSpeed = (toColor.g - fromColor.g) / duration;
			_mBlueSpeed = (toColor.b - fromColor.b) / duration;
			_mAlphaSpeed = (toColor.a - fromColor.a) / duration;
		}
		
	}
	
	void reverseSpeed() {
		
		// Only the sign flips, so the current frame still steps with the speed computed before the
		// check, and the channel moves one more frame past its bound before turning.
		isReversed *= -1;
		
	}
 
	void zeroSpeed() {
		
		_mRedSpeed = 0;
 
		_mBlueSpeed = 0;
 
		_mGreenSpeed = 0;
 
		_mAlphaSpeed = 0;
		
		isReversed = 0;
 
	}
 
	void changeSpeed() {
 
		if (isLoop) {
			reverseSpeed();
		} else {
			zeroSpeed();
		}
 
	}
	
	// Update is called once per frame
	void Update () {
 
		//计算红色\绿色\蓝色\A通道的变化速度
		_mRedSpeed  = (toColor.r - fromColor.r) / duration * isReversed;
 
		_mGreenSpeed = (toColor.g - fromColor.g) / duration * isReversed;
 
		_mBlueSpeed  = (toColor.b - fromColor.b) / duration * isReversed;
 
		_mAlphaSpeed = (toColor.a - fromColor.a) / duration * isReversed;
 
		//判断终结条件
		if (_mAlphaSpeed > 0)
		{
			// Only the first channel with nonzero speed, in the order alpha, red, green, blue,
			// decides the turn. E.g. with the default white colors and alpha forced to 0, alpha
			// falls by 0.2 per second over 5 s, turns once it drops below 0, then rises until it
			// passes 1.
			if (_sprite.color.a   > Mathf.Max(fromColor.a, toColor.a))
			{
				changeSpeed();
			}
		} else if (_mAlphaSpeed < 0)
		{
			if (_sprite.color.a < Mathf.Min(fromColor.a, toColor.a))
			{
				changeSpeed();
			}
		} else if (_mRedSpeed > 0)
		{
			if (_sprite.color.r > Mathf.Max(fromColor.r, toColor.r))
			{
				 changeSpeed();
			}
		} else if (_mRedSpeed < 0)
		{
			if (_sprite.color.r < Mathf.Min(fromColor.r, toColor.r))
			{
				 changeSpeed();
			}
		} else if (_mGreenSpeed > 0)
		{
			if (_sprite.color.g > Mathf.Max(fromColor.g, toColor.g))
			{
				 changeSpeed();
			}
		} else if (_mGreenSpeed < 0)
		{
			if (_sprite.color.g < Mathf.Min(fromColor.g, toColor.g))
			{
				 changeSpeed();
			}
		} else if (_mBlueSpeed > 0)
		{
			if (_sprite.color.b > Mathf.Max(fromColor.b, toColor.b))
			{
				changeSpeed();
			}
		} else
		{
			if (_sprite.color.b < Mathf.Min(fromColor.b, toColor.b))
			{
			     changeSpeed();
			}
		}
 
		//演算式
		_sprite.color.r += _mRedSpeed   * Time.deltaTime;
 
		_sprite.color.g += _mGreenSpeed * Time.deltaTime;
 
		_sprite.color.b += _mBlueSpeed  * Time.deltaTime;
 
		_sprite.color.a += _mAlphaSpeed * Time.deltaTime;
 
	}
	
	public void setFromColor(Color color){
		
		fromColor = color;
		
		refreshSpeed();
	}
	
	public void setToColor(Color color){
		
		toColor = color;
		
		refreshSpeed();
	}
	
	public void setDuration(float newDuration){
		
		duration = newDuration;
		
		refreshSpeed();
	}
	
	private void refreshSpeed(){
		
		_sprite.color = fromColor;
		isReversed = 1;
		_mRedSpeed = (toColor.r - fromColor.r) / duration;
		_mGreenSpeed = (toColor.g - fromColor.g) / duration;
		_mBlueSpeed = (toColor.b - fromColor.b) / duration;
		_mAlphaSpeed = (toColor.a - fromColor.a) / duration;
	}
 
}
