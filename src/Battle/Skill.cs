/*
 * Drives a skill cut-in banner for either the player or the enemy side. SetSkillInfo must run
 * first: it rewinds the child tweens, loads the texture bundle, fills the chosen side's labels and
 * texture, and sets the depth from a static counter. Play then runs the tweens forward with a
 * sound, and Pause and Resume freeze and unfreeze them. When the background tween finishes,
 * OnCutinEnd calls the caller's callback, rewinds the tweens and unspawns the object.
 */
namespace Battle
{
	using BattleModel;
	using DataModel;
	using Sisters;
	using System;
	using UnityEngine;

	public class Skill : MonoBehaviour
	{
		[SerializeField]
		private UISprite backGround;

		[SerializeField]
		private UILabel playerSkillNameLabel;

		[SerializeField]
		private UILabel playerSkillDetailLabel;

		[SerializeField]
		private UITextureAdvance playerHeroTexture;

		[SerializeField]
		private UILabel enemySkillNameLabel;

		[SerializeField]
		private UILabel enemySkillDetailLabel;

		[SerializeField]
		private UITextureAdvance enemyHeroTexture;

		private Action onCutinEnd;

		private UITweener[] allTweens;

		private static readonly int depthIncrement = 2;

		private static readonly float resetTime = 5f;

		private static readonly object lockObj = new object();

		private static float elapsedTime = 0f;

		private GameObject mGameObject;

		private float duration;

		private static int depth;

		public GameObject CachedGameObject
		{
			get
			{
				return this.mGameObject ?? (this.mGameObject = this.gameObject);
			}
		}

		/// <summary>
		/// Takes the longest duration plus delay over all child tweens, inactive ones included. For
		/// example, tweens of 0.3+0.1 and 0.5+0.2 give 0.7. The value is cached and recomputed only
		/// while it is zero.
		/// </summary>
		public float Duration
		{
			get
			{
				if (this.duration == 0f)
				{
					UITweener[] children = this.CachedGameObject.GetComponentsInChildren<UITweener>(true);
					for (int i = 0, count = children.Length; i < count; ++i)
					{
						UITweener child = children[i];
						float childDuration = child.duration + child.delay;

						if (this.duration < childDuration)
						{
							this.duration = childDuration;
						}
					}
				}
				return this.duration;
			}
		}

		public void SetSkillInfo(string bundleName, string spriteName, string skillName, string skillDetail, bool player, Action onCutinEnd = null)
		{
			this.onCutinEnd = onCutinEnd;

			UITweener t = this.backGround.GetComponent<UITweener>();
			// The end hook is wired only when a callback is given, so without one OnCutinEnd does
			// not run and the object is not unspawned by it. Clear stops handlers from a previous
			// use of this object from stacking up.
			if (t != null && onCutinEnd != null)
			{
				t.onFinished.Clear();
				EventDelegate.Add(t.onFinished, OnCutinEnd);
			}

			this.allTweens = this.CachedGameObject.GetComponentsInChildren<UITweener>();
			for (int i = 0, count = this.allTweens.Length; i < count; ++i)
			{
				this.allTweens[i].ResetToBeginning();
			}

			// Requested with synchronous priority before the Get calls below read the texture.
			ResourceManager.AddLoadRequest(bundleName, Daughters.PriorityEnum.Synchronous, Daughters.LifeTimeEnum.Short);
			int baseDepth = GetDepth();
			this.backGround.depth = baseDepth;
			// Children sit one step above the background. The counter steps by 2, so the next
			// cut-in's background lands above these children.
			int childDepth = baseDepth + 1;

			if (player)
			{
				this.playerSkillNameLabel.enabled = true;
				this.playerSkillDetailLabel.enabled = true;
				this.playerHeroTexture.enabled = true;
				this.enemySkillNameLabel.enabled = false;
				this.enemySkillDetailLabel.enabled = false;
				this.enemyHeroTexture.enabled = false;
				this.backGround.spriteName = "bg-skill-cutin-player";
				this.playerHeroTexture.Category = UITextureAdvance.Type.CutIn;
				this.playerHeroTexture.mainTexture = ResourceManager.Get<Texture2D>(bundleName, Daughters.CategoryEnum.Default);
				this.playerHeroTexture.Key = spriteName;
				this.playerSkillNameLabel.text = skillName;
				this.playerSkillDetailLabel.text = skillDetail;
				this.playerHeroTexture.depth = childDepth;
				this.playerSkillNameLabel.depth = childDepth;
				this.playerSkillDetailLabel.depth = childDepth;
			}
			else
			{
				this.playerSkillNameLabel.enabled = false;
				this.playerSkillDetailLabel.enabled = false;
				this.playerHeroTexture.enabled = false;
				this.enemySkillNameLabel.enabled = true;
				this.enemySkillDetailLabel.enabled = true;
				this.enemyHeroTexture.enabled = true;
				this.backGround.spriteName = "bg-skill-cutin-enemy";
				this.enemyHeroTexture.Category = UITextureAdvance.Type.CutIn;
				this.enemyHeroTexture.mainTexture = ResourceManager.Get<Texture2D>(bundleName, Daughters.CategoryEnum.Default);
				this.enemyHeroTexture.Key = spriteName;
				this.enemySkillNameLabel.text = skillName;
				this.enemySkillDetailLabel.text = skillDetail;
				this.enemyHeroTexture.depth = childDepth;
				this.enemySkillNameLabel.depth = childDepth;
				this.enemySkillDetailLabel.depth = childDepth;
			}
		}

		public void Play()
		{
			// allTweens is set by SetSkillInfo and set to null by OnCutinEnd, so Play needs a
			// SetSkillInfo call since the last end.
			for (int i = 0, count = this.allTweens.Length; i < count; ++i)
			{
				this.allTweens[i].PlayForward();
			}
			BattleSound.PlaySE("Play_SE_CUTIN_SKILL");
		}

		public void Pause()
		{
			if (this.allTweens == null)
			{
				return;
			}
			for (int i = 0, count = this.allTweens.Length; i < count; i++)
			{
				this.allTweens[i].enabled = false;
			}
		}

		public void Resume()
		{
			if (this.allTweens == null)
			{
				return;
			}
			for (int i = 0, count = this.allTweens.Length; i < count; i++)
			{
				this.allTweens[i].enabled = true;
			}
		}

		private void OnCutinEnd()
		{
			if (this.onCutinEnd != null)
			{
				this.onCutinEnd();
			}
			for (int i = 0, count = this.allTweens.Length; i < count; ++i)
			{
				this.allTweens[i].ResetToBeginning();
			}
			this.allTweens = null;
			if (ResourceManager.IsContainsUsed(this.CachedGameObject))
			{
				ResourceManager.Unspawn(this.CachedGameObject);
			}
		}

		/// <summary>
		/// Stacks overlapping cut-ins. Each call raises the shared depth by 2 and returns it plus
		/// 60, and the depth goes back to zero when more than 5 s of battle time have passed since
		/// the previous call. For example, the first call returns 62, a call 1 s later returns 64,
		/// and a call 6 s after that returns 62 again.
		/// </summary>
		private static int GetDepth()
		{
			lock (lockObj)
			{
				if (elapsedTime == 0f)
				{
					elapsedTime = BattleTimer.elapsedTime;
				}
				float diff = BattleTimer.elapsedTime - elapsedTime;
				if (diff > resetTime)
				{
					depth = 0;
				}
				depth += depthIncrement;
				elapsedTime = BattleTimer.elapsedTime;
			}
			return depth + 60;
		}
	}
}
