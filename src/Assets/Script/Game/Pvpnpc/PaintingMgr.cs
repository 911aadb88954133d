/*
 * Shows a sequence of full-screen pictures for the current scene, then enters the copy or loads
 * the city scene. Start reads the scene's quest ID from its scene data file, gathers the matching
 * PaintingPart rows for the current _PaintingBegin value, and sorts them by Order; with no rows it
 * moves on at once. Two UITextures swap roles each step: TurnTexture loads the next picture into
 * the incoming one and starts a slide, fade or scale tween. The tween's finish handler clears
 * isSpring, flips isFirst and restarts the dwell timer. Update advances when the timer runs out,
 * and OnClick advances early or, after the last picture, leaves.
 */
using UnityEngine;
using System.Collections.Generic;

public class PaintingMgr : MonoBehaviour 
{
	public UITexture Texture1;
	public UITexture Texture2;
	public UISprite sprite;
	
	/// <summary>
	/// Selects the texture for the next picture: false means Texture1 is incoming and Texture2
	/// outgoing. Every finish handler flips it.
	/// </summary>
	private bool isFirst;
	/// <summary>
	/// TurnTime is how long a picture stays before the next one turns in on its own;
	/// CurrentTurnTime counts it down in Update.
	/// </summary>
	private float TurnTime;
	private float CurrentTurnTime;
	/// <summary>
	/// Raised by 10 each turn, so the newest picture always has the highest depth.
	/// </summary>
	private int TextureDepth;
	/// <summary>
	/// True from the start of a transition until its finish handler runs; while it is set, clicks
	/// and the timer are ignored.
	/// </summary>
	private bool isSpring;
	/// <summary>
	/// Tween time of the part being shown; the scale and fade handlers reuse it for their second
	/// half.
	/// </summary>
	private float duation;
	
	private List<ExlRow_bw> MyList = new List<ExlRow_bw>();
	/// <summary>
	/// Index of the next part to show. It is -1 until Start finds parts, and equals MyList.Count
	/// once all have been shown.
	/// </summary>
	private int index = -1;
	
	void Start()
	{
		// Both textures start empty, so nothing from the prefab shows before the first part.
		Texture1.material.mainTexture = null;
		Texture2.material.mainTexture = null;
		ExlRow_bw data = ExlDataMgr.GameCopy.GetRowByIndex((int)Game.CurSceneAttrInfo.ID);
		string filename = data.GetRowField(ExlField_GameCopy.UseCopy).ToString();
		// The scene file named by the copy's UseCopy field is parsed as JSON, and its CopyTask
		// value gives the quest ID. Without a parsed file, questID stays -1 and no parts are
		// collected.
		string str = Singleton<GameDataLoader_bw>.Instance.Load("Data/Scenes/" + filename).ToString();
		int questID = -1;
		if (str != null)
		{
			byte[] bytes = System.Text.UTF8Encoding.UTF8.GetBytes(str);
			str = System.Text.UTF8Encoding.UTF8.GetString(bytes);
			JSONObject json = JSONConvert.DeserializeObject(str);
			if (json != null)
			{
				questID = System.Convert.ToInt32(json["CopyTask"].ToString());
			}
		}
		if (questID != -1)
		{
			for (int i = 0; i < ExlDataMgr.Painting.GetRowCount(); ++i)
			{
				int id = (int)ExlDataMgr.Painting.GetFieldByRowAndNum(i, ExlField_Painting.QuestID);
				int play = (int)ExlDataMgr.Painting.GetFieldByRowAndNum(i, ExlField_Painting.Play);
				// A Painting row matches when its QuestID equals the scene's quest and its Play
				// equals _PaintingBegin. Every PaintingPart row with that painting's ID is
				// collected, and TurnTime comes from the last matching row.
				if (questID == id && play == Singleton<Game>.Instance._PaintingBegin)
				{
					int paintingID = (int)ExlDataMgr.Painting.GetFieldByRowAndNum(i, ExlField_Painting.ID);
					TurnTime = float.Parse(ExlDataMgr.Painting.GetFieldByRowAndNum(i, ExlField_Painting.Time).ToString());
					for (int k = 0; k < ExlDataMgr.PaintingPart.GetRowCount(); ++k)
					{
						int _paintingID = (int)ExlDataMgr.PaintingPart.GetFieldByRowAndNum(k, ExlField_PaintingPart.PaintingID);
						if (_paintingID == paintingID)
						{
							ExlRow_bw data2 = ExlDataMgr.PaintingPart.GetRowByNum(k);
							MyList.Add(data2);
						}
					}
				}
			}
		}
		if (MyList.Count > 0)
        {
			// Parts play in ascending Order, not in table order.
			MyList.Sort(SortPaintingPartList);
			// The first part goes into Texture1, with the empty Texture2 as the outgoing texture.
			isFirst = false;
			index = 0;
			TurnTexture();
        }
		else
		{
			// With nothing to show, the same exit as the final click runs at once.
			if (Singleton<Game>.Instance._PaintingBegin == 1)
				GameSendMsg.GameCopyEnter_bw(Game.CurSceneAttrInfo.ID);
			else if (Singleton<Game>.Instance._PaintingBegin == 2)
				Singleton<Game>.Instance.LoadSceneLevelAsync_bw("GameCity", GameClientStatus_bw.GC_GameCity);
		}
	}

	private int SortPaintingPartList(ExlRow_bw data1, ExlRow_bw data2)
	{
		int id1 = (int)data1.GetRowField(ExlField_PaintingPart.Order);
		int id2 = (int)data2.GetRowField(ExlField_PaintingPart.Order);
		return id1.CompareTo(id2);
	}

	void Update()
	{
		// Stops counting down once every part has been shown, which leaves the exit to OnClick.
		if (index < 0 || index >= MyList.Count)
			return;
		if (!isSpring)
		{
			CurrentTurnTime -= Time.deltaTime;
			if (CurrentTurnTime <= 0.0f)
			{
				TurnTexture();
			}
		}
	}

	void OnClick()
	{
		if (isSpring)
			return;
		// A click skips the remaining wait. After the last part, index equals MyList.Count and the
		// click leaves the sequence.
		if (index < MyList.Count)
		{
			TurnTexture();
		}
		else
		{
			if (Singleton<Game>.Instance._PaintingBegin == 1)
				GameSendMsg.GameCopyEnter_bw(Game.CurSceneAttrInfo.ID);
			else if (Singleton<Game>.Instance._PaintingBegin == 2)
				Singleton<Game>.Instance.LoadSceneLevelAsync_bw("GameCity", GameClientStatus_bw.GC_GameCity);
		}
	}
	private void TurnTexture()
	{
		// Set before any tween starts; only the finish handlers below clear it.
		isSpring = true;
		ExlRow_bw data = MyList[index];
		string res = data.GetRowField(ExlField_PaintingPart.Res).ToString();
		UITexture Texture = null;
		UITexture Texture3 = null;
		if (isFirst)
		{
			Texture = Texture2;
			Texture3 = Texture1;
		}
		else
		{
			Texture = Texture1;
			Texture3 = Texture2;
		}
		Texture.material.mainTexture = Global.Instance.BundleManagerN.LoadBundleResource(BundleDownLoadControl.GetDownLoadAssetPath(res),
				string.Empty, true, typeof(UnityEngine.Object), false) as Texture2D;
        // The first turn puts the texture at depth 10 and the second at 20, so the incoming
        // picture always draws over the outgoing one.
        Texture.depth = TextureDepth + 10;
		TextureDepth += 10;
        int type = (int)data.GetRowField(ExlField_PaintingPart.Type);
		// The time is parsed from text, so the table value must be a valid float.
		duation = float.Parse(data.GetRowField(ExlField_PaintingPart.Time).ToString());

		// Types 1 to 4 slide. The incoming texture starts one sprite width or height off to one
		// side and moves to the centre, while the outgoing one moves the same distance the other
		// way.
		if (type == 1)
		{
			float x = sprite.transform.localScale.x;
			Texture.transform.localScale = new Vector3(960, 640, 0);
			// Alpha is forced back to 1 because an earlier fade may have left this texture
			// transparent.
			Texture.color = new Color(Texture.color.r, Texture.color.g, Texture.color.b, 1);
			Texture.transform.localPosition = new Vector3(x, 0, 0);
			// Only the incoming tween has a finish callback, so PositionFinishHandle runs once per
			// slide.
			TweenPosition pp1 = TweenPosition.Begin(Texture.gameObject, duation, Vector3.zero, gameObject, "PositionFinishHandle", UITweener.Method.Linear);
			pp1.method = UITweener.Method.Linear;
			Texture3.transform.localPosition = Vector3.zero;
			TweenPosition pp2 = TweenPosition.Begin(Texture3.gameObject, duation, new Vector3(-x, 0, 0));
			pp2.method = UITweener.Method.Linear;
		}
		else if (type == 2)
		{
			float x = sprite.transform.localScale.x;
			Texture.transform.localScale = new Vector3(960, 640, 0);
			Texture.color = new Color(Texture.color.r, Texture.color.g, Texture.color.b, 1);
			Texture.transform.localPosition = new Vector3(-x, 0, 0);
			TweenPosition pp3 = TweenPosition.Begin(Texture.gameObject, duation, Vector3.zero, gameObject, "PositionFinishHandle", UITweener.Method.Linear);
			pp3.method = UITweener.Method.Linear;
			Texture3.transform.localPosition = Vector3.zero;
			TweenPosition pp4 = TweenPosition.Begin(Texture3.gameObject, duation, new Vector3(x, 0, 0));
			pp4.method = UITweener.Method.Linear;
		}
		else if (type == 3)
		{
			float y = sprite.transform.localScale.y;
			Texture.transform.localScale = new Vector3(960, 640, 0);
			Texture.color = new Color(Texture.color.r, Texture.color.g, Texture.color.b, 1);
			Texture.transform.localPosition = new Vector3(0, y, 0);
			TweenPosition pp5 = TweenPosition.Begin(Texture.gameObject, duation, Vector3.zero, gameObject, "PositionFinishHandle", UITweener.Method.Linear);
			pp5.method = UITweener.Method.Linear;
			Texture3.transform.localPosition = Vector3.zero;
			TweenPosition pp6 = TweenPosition.Begin(Texture3.gameObject, duation, new Vector3(0, -y, 0));
			pp6.method = UITweener.Method.Linear;
		}
		else if (type == 4)
		{
			float y = sprite.transform.localScale.y;
			Texture.transform.localScale = new Vector3(960, 640, 0);
			Texture.color = new Color(Texture.color.r, Texture.color.g, Texture.color.b, 1);
			Texture.transform.localPosition = new Vector3(0, -y, 0);
			TweenPosition pp1 = TweenPosition.Begin(Texture.gameObject, duation, Vector3.zero, gameObject, "PositionFinishHandle", UITweener.Method.Linear);
			pp1.method = UITweener.Method.Linear;
			Texture3.transform.localPosition = Vector3.zero;
			TweenPosition pp2 = TweenPosition.Begin(Texture3.gameObject, duation, new Vector3(0, y, 0));
			pp2.method = UITweener.Method.Linear;
		}
		else if (type == 5)
		{
			// Type 5 fades the outgoing picture out, then ColorOutHandle fades the incoming one
			// in, taking twice duation in all.
			Texture.transform.localScale = new Vector3(960, 640, 0);
			Texture.transform.localPosition = Vector3.zero;
			Texture.color = new Color(Texture.color.r, Texture.color.g, Texture.color.b, 0);
			Texture3.transform.localPosition = Vector3.zero;
			Texture3.color = new Color(Texture3.color.r, Texture3.color.g, Texture3.color.b, 1);
			TweenColor.Begin(Texture3.gameObject, duation, new Color(Texture3.color.r, Texture3.color.g, Texture3.color.b, 0), gameObject, "ColorOutHandle");
		}
		else if (type == 6)
		{
			// Type 6 shrinks the outgoing picture to nothing, then ScaleOutHandle grows the
			// incoming one to the full 960×640.
			Texture.transform.localPosition = Vector3.zero;
			Texture.transform.localScale = Vector3.zero;
			Texture.color = new Color(Texture.color.r, Texture.color.g, Texture.color.b, 1);
			Texture3.transform.localPosition = Vector3.zero;
			Texture3.transform.localScale = new Vector3(960, 640, 0);
			TweenScale.Begin(Texture3.gameObject, duation, Vector3.zero, gameObject, "ScaleOutHandle");
		}
		// Advanced as soon as the transition starts, not when it ends.
		index++;
	}
	void ScaleOutHandle()
	{
		// isFirst has not flipped yet, so this picks the same incoming texture TurnTexture used.
		UITexture Texture = null;
		if (isFirst)
			Texture = Texture2;
		else
			Texture = Texture1;
		Texture.transform.localScale = Vector3.zero;
		TweenScale.Begin(Texture.gameObject, duation, new Vector3(960, 640, 0), gameObject, "ScaleInHandle");
	}
	void ScaleInHandle()
	{
		// Removes leftover scale tweens from both textures, then ends the transition and restarts
		// the dwell timer.
		TweenScale tween = Texture1.GetComponent<TweenScale>();
		if (tween != null)
			Destroy(tween);
		tween = Texture2.GetComponent<TweenScale>();
		if (tween != null)
			Destroy(tween);
		isSpring = false;
		CurrentTurnTime = TurnTime;
		isFirst = !isFirst;
	}
	void PositionFinishHandle()
	{
		// Same clean-up and hand-over as the other finish handlers, for the slide tweens.
		TweenPosition tween = Texture1.GetComponent<TweenPosition>();
		if (tween != null)
			Destroy(tween);
		tween = Texture2.GetComponent<TweenPosition>();
		if (tween != null)
			Destroy(tween);
		isSpring = false;
		isFirst = !isFirst;
		CurrentTurnTime = TurnTime;
	}
	void ColorOutHandle()
	{
		// Starts the second half of the fade on the incoming texture, from transparent to opaque.
		UITexture Texture = null;
		if (isFirst)
			Texture = Texture2;
		else
			Texture = Texture1;
		Texture.color = new Color(Texture.color.r, Texture.color.g, Texture.color.b, 0);
		TweenColor.Begin(Texture.gameObject, duation, new Color(Texture.color.r, Texture.color.g, Texture.color.b, 1), gameObject, "ColorInHandle");
	}
	void ColorInHandle()
	{
		// Ends the fade transition in the same way as the slide and scale handlers.
		TweenColor tween = Texture1.GetComponent<TweenColor>();
		if (tween != null)
			Destroy(tween);
		tween = Texture2.GetComponent<TweenColor>();
		if (tween != null)
			Destroy(tween);
		isSpring = false;
		isFirst = !isFirst;
		CurrentTurnTime = TurnTime;
	}
}
