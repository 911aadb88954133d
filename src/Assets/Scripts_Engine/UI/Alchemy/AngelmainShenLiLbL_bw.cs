/*
 * Tweens its object toward a target while fading its color to transparent green, then destroys
 * itself.
 */
using UnityEngine;

public class AngelmainShenLiLbL_bw : MonoBehaviour
{
	public float _Speed;
	Vector3 mFromPos;
	Vector3 mToPos;

	public void Init_bw(Vector3 vFromPos, Vector3 vToPos)
	{
		mFromPos = vFromPos;
		mToPos = vToPos;

		float length = Vector3.Distance(mFromPos, mToPos);

		// Duration is distance over 50, so 100 units take 2 seconds.
		TweenPosition tw = TweenPosition.Begin(gameObject, length / 50.0f, mToPos);

		tw.callWhenFinished = "OnMoveFinish_bw";

		TweenColor.Begin(gameObject, length / 50.0f, new Color(0, 1, 0, 0));
	}

	void OnMoveFinish_bw()
	{
		Destroy(gameObject);
	}
}
