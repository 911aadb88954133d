/*
 * Plays a one-shot level-up sprite animation that tracks a given player transform and hides the
 * local player's name board while it runs. PlayEffectAnimation_bw loads and caches the clip,
 * starts it, then finds and hides the name board. Update moves the effect every frame; once the
 * clip stops, it finds the board again and restores it. The board is hidden by flagging it and
 * pushing it 10000 units up, and shown again by undoing both.
 */
using UnityEngine;
using EasyMotion2D;

//升级特效:跟随主玩家播放,播放期间隐藏主玩家名称
public class LevelUpEffect_bw : MonoBehaviour
{
	private bool _checkPlay = false;//是否开始播放特效升级
	public EasyMotion2D.SpriteRenderer _render;//用于覆盖人物精灵小人
	private SpriteAnimation _effectAnim;//特效中的精灵动画组件
	private SpriteAnimationClip _anmiClip;
	private GameObject playerNameLabel = null;
	private bool isLevelUpBoard = true;
	private static string asset = "Assets/Resources/SpecialEffect/Scene/t_secne_44.asset";

	// Use this for initialization
	void Start()
	{
		if (_effectAnim == null)
			_effectAnim = GetComponent<SpriteAnimation>();
		if(_render == null)
			_render = GetComponent<EasyMotion2D.SpriteRenderer>();
		if (playerNameLabel == null)
			playerNameLabel = findNameLabel();
	}

	/// <summary>
	/// 载入动画资源
	/// </summary>
	private void LoadAnimationClip()
	{
		// The clip is loaded once and reused, so the animation's clip list is only cleared and
		// refilled on the first call.
		if (_anmiClip != null)
			return;

		_anmiClip = Global.Instance.BundleManagerN.LoadBundleResource(asset, string.Empty, true, typeof(UnityEngine.Object), false) as SpriteAnimationClip;
		
		_effectAnim.Stop();
		_effectAnim.Clear();
		_effectAnim.AddClip(_anmiClip);
	}

	/// <summary>
	///播特效动画
	/// </summary>
	/// <param name="player"></param>
	public void PlayEffectAnimation_bw(Transform player)
	{
		cityPlayer = player;
		_effectAnim = this.gameObject.GetComponent<SpriteAnimation>();
		LoadAnimationClip();
		// A call made while the effect is still playing does nothing.
		if (_effectAnim != null && !_effectAnim.isPlaying && _anmiClip != null)//动画类中有播放组件
		{
			_effectAnim.Play(_anmiClip.name);
			playerNameLabel = findNameLabel();
			if (playerNameLabel == null)
			{
				// No board was found yet. When the clip ends, Update refreshes the board and
				// deactivates this object.
				isLevelUpBoard = false;
			}
			else
			{
				playerNameLabel.SendMessage("UpdateNameBoard_bw");
				isLevelUpBoard = true;
			}
			hideNameLabel();//隐藏名字
			_checkPlay = true;//开始播放
		}
	}

	public Transform cityPlayer;

	void Update()
	{
		if (_effectAnim == null)
			return;

		//跟随玩家
		if (cityPlayer != null && _effectAnim.isPlaying)
		{
			Vector3 tarPos = cityPlayer.position;
			// The effect sits 150 units above the player and one depth step below the player's
			// sprite.
			tarPos.y += 150;
			_effectAnim.transform.position = tarPos;
			_render.depth = cityPlayer.GetComponent<EasyMotion2D.SpriteRenderer>().depth - 1;//深度计算
		}
		if (_checkPlay && !_effectAnim.isPlaying)
		{
            _effectAnim.Stop();
            // _checkPlay is only cleared once a board is found, so this restore step is retried
            // every frame until then.
            playerNameLabel = findNameLabel();  // 重新刷新一下，防止播特效过程中，玩家掉线
			if (playerNameLabel != null)
			{
				_checkPlay = false;//播放完毕则false
				showNameLabel();//显示一次名字
				if (!isLevelUpBoard)//显示名称
				{
					playerNameLabel.SendMessage("UpdateNameBoard_bw");
					isLevelUpBoard = true;
					this.gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// 主玩家名称物体
	/// </summary>
	/// <returns></returns>
	GameObject findNameLabel()
	{
		GameObject[] Objects = GameObject.FindGameObjectsWithTag("PlayerNameDisplay");
		foreach (GameObject item in Objects)
		{
			PlayerNameDisplay_bw pnd = item.GetComponent<PlayerNameDisplay_bw>();
			// The local player's board is the first tagged board whose label text contains the
			// role name.
			if (pnd.UIName.GetComponent<UILabel>().text.Contains(Game.ClientRoleInfo.role_name))
				return item;
		}
		return null;
	}

	/// <summary>
	/// 主玩家名称隐藏
	/// </summary>
	void hideNameLabel()
	{
		GameObject nameLabel = playerNameLabel;
		if (nameLabel)
		{
			nameLabel.GetComponent<PlayerNameDisplay_bw>().isHidden = true;
			Vector3 labelpos = nameLabel.transform.position;
			// Hide and show must pair up, because each shifts the board by 10000 in opposite
			// directions. Two hides without a show would leave the board displaced.
			labelpos.y += 10000;
			nameLabel.transform.position = labelpos;
		}
	}
	/// <summary>
	/// 主玩家名称显露
	/// </summary>
	void showNameLabel()
	{
		GameObject nameLabel = playerNameLabel;
		if (nameLabel)
		{
			nameLabel.GetComponent<PlayerNameDisplay_bw>().isHidden = false;
			Vector3 labelpos = nameLabel.transform.position;
			labelpos.y -= 10000;
			nameLabel.transform.position = labelpos;
		}
	}
}
