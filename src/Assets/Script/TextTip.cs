/*
 * Spawns a floating text label from a Resources prefab under a parent. On Start it tweens the
 * label 100 units up and toward a fully transparent copy of its color over two seconds, and
 * destroys it when the movement tween finishes. Add must set the color before Start runs, because
 * Start reads the private target color that the setter fills.
 */
using UnityEngine;

public class TextTip : MonoBehaviour
{
	public static GameObject mPrefab;

    private Color _labelColor; 

	public Color color
	{
        set
        {
            // Alpha is forced to 0 while the hue is kept, so the TweenColor started in Start fades
            // the label out in its own color.
            _labelColor.a = 0.0f;
			_labelColor.r = value.r;
			_labelColor.g = value.g;
			_labelColor.b = value.b;
        }
	}

	public static void Add(string strPrefab, GameObject parent, string text, Color color, Vector3 offset)
    {
		if (parent == null)
        {
			return;
		}
		
		// If the path does not load as a GameObject, nothing is spawned.
		GameObject prefeb = Resources.Load(strPrefab) as GameObject;
		if(prefeb != null)
        {
			GameObject go = NGUITools.AddChild(parent, prefeb);
			Vector3 scale = go.transform.localScale;
			// X and y scale are fixed at 20 whatever the prefab holds, and z keeps the prefab
			// value.
			scale.x = scale.y = 20.0f;
			go.transform.localScale = scale;
			go.transform.localPosition += offset;

			UILabel ItemBasic = go.GetComponent<UILabel>();
			ItemBasic.text = text;
			TextTip script = go.GetComponent<TextTip>();
			script.color = color;
			ItemBasic.color = color;
        }
    }
	
	void OnDisable()
    {
		// Disabling the tip, for example by hiding its parent, removes it.
		GameObject.Destroy(this.gameObject);
	}

	void QuestFinished_bw() {
		GameObject.Destroy(this.gameObject);
	}

	// Use this for initialization
	void Start ()
    {
		Vector3 pos = gameObject.transform.position;
		pos.y += 100;

		// The finish callback is looked up by name on this object, so renaming QuestFinished_bw
		// breaks self-destruction.
		TweenPosition tep = TweenPosition.Begin(this.gameObject, 2, pos);
		tep.eventReceiver = gameObject;
		tep.callWhenFinished = "QuestFinished_bw";
		
		TweenColor.Begin(this.gameObject, 2, _labelColor);
	}
}
