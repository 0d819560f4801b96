/*
 * Base for effects shown on a hero while a skill state is active, built like the buff effect base.
 * Play releases any previous effect, spawns a new one under the display object, holds it paused
 * for EffectDelaySec, and then starts it only if the hero still has the skill for effectTarget.
 * Dispose releases the effect, UpdateWithinEyesightDraw toggles its renderers, and Update is empty
 * for subclasses to override.
 */
namespace Battle
{
	using BattleModel;
	using DataModel;
	using Sisters;
	using UnityEngine;

	public class SkillEffectBase
	{
		protected const float EffectDelaySec = 0.5f;

		protected BattleHeroModel targetHeroModel;

		protected SkillEffectType effectType;

		protected SkillStateChangeTarget effectTarget;

		protected DisplayObject displayObject;

		protected BattleEffect skillEffect;

		public SkillEffectBase(SkillEffectType effectType, SkillStateChangeTarget effectTarget, DisplayObject displayObject)
		{
			this.effectType = effectType;
			this.effectTarget = effectTarget;
			this.targetHeroModel = displayObject.ModelAdaptor.BattleDataModel as BattleHeroModel;
			this.displayObject = displayObject;
		}

		public virtual void Play()
			{
				this.Dispose();
				bool isWithinEyeSight = this.displayObject.ModelAdaptor.BattleDataModel.IsWithinEyesight(BattleCondition.MyArmy.GroupID);
				this.skillEffect = BattleEffectManager.Instance.PopHeroSkillEffect(this.effectType, this.displayObject.CachedTransform, Vector3.zero, true, isWithinEyeSight, EffectLoader.SkillEffectNameType.Skill, EffectLoader.SkillEffectNameSuffix.none, EffectLoader.SkillEffectNameSuffix.none);
				this.skillEffect.CachedTransform.localPosition = Vector3.zero;
				this.skillEffect.CachedTransform.localRotation = Quaternion.identity;
				this.UpdateWithinEyesightDraw(isWithinEyeSight);
				this.skillEffect.Pause();
				SecondsLaterCallback slc = this.skillEffect.Target.GetSpecifiedComponent<SecondsLaterCallback>();
				slc.time = EffectDelaySec;
				slc.OnComplete = delegate
				{
					slc.OnComplete = null;
					// Checked after the delay because the skill may have ended while the effect
					// waited. skillEffect may also have been cleared by Dispose in the meantime.
					if (this.targetHeroModel.HeroParam.ExistSkill(this.effectTarget) && this.skillEffect != null)
					{
						this.skillEffect.Play();
					}
				};

				slc.CountStart();
			}

		public virtual void Dispose()
		{
			if (this.skillEffect == null)
			{
				return;
			}
			this.skillEffect.Dispose();
			// Cleared so that a later Play, or a pending delay callback, finds no effect.
			this.skillEffect = null;
		}

		public virtual void UpdateWithinEyesightDraw(bool isWithinEyesight)
		{
			if (this.skillEffect == null || this.skillEffect.Renderers == null)
			{
				return;
			}
			for (int i = 0, count = this.skillEffect.Renderers.Length; i < count; ++i)
			{
				if (this.skillEffect.Renderers[i] != null)
				{
					this.skillEffect.Renderers[i].enabled = isWithinEyesight;
				}
			}
		}

		public virtual void Update()
		{
		}
	}
}
