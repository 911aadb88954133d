/*
 * Plays quest accept and finish effects as sprite animations and hides them once they end. Each of
 * the four public effect methods first prepares a shared QuestEffectDisplay_bw instance, which is
 * made once from a Resources prefab and then cached. It then loads a clip from a bundle path,
 * passes it to RoleAvatar_bw.DoCheckAnimationSpritesImg_bw and plays it on the child
 * SpriteAnimation, setting _checkPlay. Update polls that animation and, once it stops, deactivates
 * the display and this game object.
 */
using UnityEngine;
using EasyMotion2D;

public class QuestEffectMgr_bw : MonoBehaviour 
{
	//任务特效
	private QuestEffectDisplay_bw _questEffect;
	private bool _checkPlay;
	private SpriteAnimation _effectAnim;
	private SpriteAnimationClip _anmiClip;
	private GameObject _prefab;

	/// <summary>
	/// Unloads the texture of each key frame sprite in the clip, skipping frames that have no
	/// sprite.
	/// </summary>
	public void SpriteAnimationTextureClear_bw(SpriteAnimationClip clip)
	{
		SpriteAnimationClipUtility.EnumComponent(clip, delegate(SpriteAnimationComponent component){
			SpriteAnimationKeyFrame[] keyframes = component.keyFrames;
			foreach(SpriteAnimationKeyFrame keyframe in keyframes)
			{
				if(keyframe.sprite == null)
					continue;

				Texture icon = keyframe.sprite.image;
				
				Resources.UnloadAsset(icon);
			}

			return true;
		}, true);
	}

	public void PlayEffectAnimation_bw(SpriteAnimationClip clip)
	{
		// Looked up again on every call; a null clip leaves _checkPlay unchanged, so nothing is
		// later hidden.
		_effectAnim = this.gameObject.GetComponentInChildren<SpriteAnimation>();

		if(clip != null)
		{
			_effectAnim.AddClip(clip);
			_effectAnim.Play(clip.name);
			_checkPlay = true;
		}
	}

	public void PlayEffectAnimation_bw(string clipName)
	{
		// If the resource is missing or is not a SpriteAnimationClip, the as-cast yields null and
		// nothing plays.
		_anmiClip = Resources.Load (clipName) as SpriteAnimationClip;
		_effectAnim = this.gameObject.GetComponentInChildren<SpriteAnimation>();
		
		if(_anmiClip != null)
		{
			_effectAnim.AddClip(_anmiClip);
			_effectAnim.Play(_anmiClip.name);
			_checkPlay = true;
		}
	}

	public void FinishDailyQuestEffect_bw()
	{
		DailyUITextureLoad_bw();

		// FinishQuestEffect_bw uses this same _02 asset; both accept methods use _01.
		string path = "Assets/Resources/SpecialEffect/UI/t_ui_quest_02.asset";
		SpriteAnimationClip clip = Global.Instance.BundleManagerN.LoadBundleResource(path, string.Empty, true, typeof(Object)) as SpriteAnimationClip; 
		if (clip != null)
		{
			RoleAvatar_bw.DoCheckAnimationSpritesImg_bw (path, clip);
			
			PlayEffectAnimation_bw (clip);
		}
	}

	public void AcceptDailyQuestEffect_bw()
	{
		DailyUITextureLoad_bw();

		string path = "Assets/Resources/SpecialEffect/UI/t_ui_quest_01.asset";
		SpriteAnimationClip clip = Global.Instance.BundleManagerN.LoadBundleResource(path, string.Empty, true, typeof(Object)) as SpriteAnimationClip;
		if (clip != null)
		{
			RoleAvatar_bw.DoCheckAnimationSpritesImg_bw (path, clip);
			
			PlayEffectAnimation_bw (clip);
		}
	}

	public void FinishQuestEffect_bw()
	{
		UITextureLoad_bw();

		string path = "Assets/Resources/SpecialEffect/UI/t_ui_quest_02.asset";
		SpriteAnimationClip clip = Global.Instance.BundleManagerN.LoadBundleResource(path, string.Empty, true, typeof(Object)) as SpriteAnimationClip;
		if (clip != null)
		{
			RoleAvatar_bw.DoCheckAnimationSpritesImg_bw (path, clip);
			
			PlayEffectAnimation_bw (clip);
		}
	}

	public void AcceptQuestEffect_bw()
	{
		UITextureLoad_bw();

		string path = "Assets/Resources/SpecialEffect/UI/t_ui_quest_01.asset";
		SpriteAnimationClip clip = Global.Instance.BundleManagerN.LoadBundleResource(path, string.Empty, true, typeof(Object)) as SpriteAnimationClip;
		if (clip != null)
		{
			RoleAvatar_bw.DoCheckAnimationSpritesImg_bw (path, clip);
			
			PlayEffectAnimation_bw (clip);
		}
	}

	void DailyUITextureLoad_bw()
	{
		// The prefab and display instance live in fields shared with UITextureLoad_bw, so
		// whichever method runs first decides where the instance spawns.
		if(_prefab == null)
		{
			_prefab = Resources.Load("PrefabN/GameCity/QuestEffectAnimation") as GameObject;
		}
		
		if(_questEffect == null)
		{
			GameObject gameObject = Instantiate(_prefab, new Vector3(0,0,0), Quaternion.identity) as GameObject;
			_questEffect = gameObject.GetComponent<QuestEffectDisplay_bw>();
		}
		
		_questEffect.DisplayDailyQuestEffect();
    }
    
    void UITextureLoad_bw()
	{
		GameCityMgr_bw gem = GameCityMgr_bw.Instance;
		Transform playerTransform = gem.MainPlayer._gameObject.transform;
		
		if(_prefab == null)
		{
			_prefab = Resources.Load("PrefabN/GameCity/QuestEffectAnimation") as GameObject;
		}
		
		if(_questEffect == null)
		{
			_questEffect = ((GameObject)Instantiate(_prefab, playerTransform.position, playerTransform.rotation)).GetComponent<QuestEffectDisplay_bw>();
		}

		// Reactivated here because Update deactivates it when an animation ends.
		_questEffect.gameObject.SetActive (true);
		_questEffect.SetQuestEffectPosition(gem.MainPlayer);
	}

	void Update()
	{
		// _checkPlay keeps this idle until a clip plays, and clearing it makes the shutdown run
		// once per play.
		if(_checkPlay && _effectAnim.isPlaying == false)
		{
			_checkPlay = false;
			_effectAnim.Stop ();
			_questEffect.gameObject.SetActive (false);
			gameObject.SetActive(false);
		}
	}
}
