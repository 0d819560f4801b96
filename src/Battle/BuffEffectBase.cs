/*
 * Base for effects drawn on a hero while a buff is active. Play spawns one effect under the
 * display object, holds it paused for EffectDelaySec, and then starts it only if the hero still
 * has the buff. Dispose releases that effect and clears isPlaying, and UpdateWithinEyesightDraw
 * shows or hides its renderers. Subclasses override these methods and the empty Update.
 */
namespace Battle
{
	using BattleModel;
	using DataModel;
	using Sisters;
	using UnityEngine;

	public class BuffEffectBase
	{
		protected const float EffectDelaySec = 0.5f;

		protected BattleHeroModel targetHeroModel;

		protected SkillEffectType effectType;

		protected SkillStateChangeTarget effectTarget;

		protected DisplayObject displayObject;

		protected BattleEffect buffEffect;

		/// <summary>
		/// Set once the delay callback of Play has run, and reset by Dispose.
		/// </summary>
		protected bool isPlaying;

		public BuffEffectBase(SkillEffectType effectType, SkillStateChangeTarget effectTarget, DisplayObject displayObject)
		{
			this.effectType = effectType;
			this.effectTarget = effectTarget;
			this.targetHeroModel = displayObject.ModelAdaptor.BattleDataModel as BattleHeroModel;
			this.displayObject = displayObject;
		}

		public virtual void Play()
			{
				// Releases any previous effect through the overridable Dispose before a new one is
				// spawned.
				this.Dispose();
				bool isWithinEyeSight = this.displayObject.ModelAdaptor.BattleDataModel.IsWithinEyesight(BattleCondition.MyArmy.GroupID);
				this.buffEffect = BattleEffectManager.Instance.PopHeroSkillEffect(this.effectType, this.displayObject.CachedTransform, Vector3.zero, isWithinEyeSight, true, EffectLoader.SkillEffectNameType.Skill, EffectLoader.SkillEffectNameSuffix.none, EffectLoader.SkillEffectNameSuffix.none);
				if (this.buffEffect == null)
				{
					return;
				}
				this.buffEffect.CachedTransform.localPosition = Vector3.zero;
				this.buffEffect.CachedTransform.localRotation = Quaternion.identity;
				this.UpdateWithinEyesightDraw(isWithinEyeSight);
				this.buffEffect.Pause();
				SecondsLaterCallback slc = buffEffect.Target.GetSpecifiedComponent<SecondsLaterCallback>();
				slc.time = EffectDelaySec;
				slc.OnComplete = delegate
				{
					slc.OnComplete = null;
					// Checked after the delay because the buff may have ended during it. isPlaying
					// is set even when the effect is not started, and
					// RegeneratingBuffEffect.Update waits on that flag.
					if (this.targetHeroModel.HeroParam.ExistBuff(this.effectTarget) && this.buffEffect != null)
					{
						this.buffEffect.Play();
					}
					isPlaying = true;
				};

				slc.CountStart();
			}

		public virtual void Dispose()
		{
			this.isPlaying = false;
			if (this.buffEffect == null)
			{
				return;
			}
			this.buffEffect.Dispose();
			this.buffEffect = null;
		}

		public virtual void UpdateWithinEyesightDraw(bool isWithinEyesight)
		{
			if (this.buffEffect == null || this.buffEffect.Renderers == null)
			{
				return;
			}
			for (int i = 0, count = this.buffEffect.Renderers.Length; i < count; ++i)
			{
				if (this.buffEffect.Renderers[i] != null)
				{
					this.buffEffect.Renderers[i].enabled = isWithinEyesight;
				}
			}
		}

		public virtual void Update()
		{
		}
	}
}
