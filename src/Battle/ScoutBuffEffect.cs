/*
 * Shows a marker on a scouted hero. Play spawns it at the model's center, keeps it paused for 0.8
 * s and then starts it. Dispose releases it 0.2 s later rather than at once.
 */
namespace Battle
{
	using BattleModel;
	using DataModel;
	using UnityEngine;

	public class ScoutBuffEffect : BuffEffectBase
	{
		private const float ScoutSkillEffectDelaySec = 0.8f;

		private BattleHeroModel userHeroModel;

		public ScoutBuffEffect(Buff buff, DisplayObject displayObject) : base(buff.BuffEffectType, buff.BuffTarget, displayObject)
		{
			this.userHeroModel = BattleBasicModel.Get(buff.UserModelKey) as BattleHeroModel;
		}

		public override void Play()
		{
			this.Dispose();
			// No marker is shown when the buff's user hero belongs to the player group. The
			// Dispose call above has still queued the release of any old marker.
			if (this.userHeroModel != null && this.userHeroModel.IsPlayerGroup())
			{
				return;
			}
			// Spawned with visibility true rather than the target's eyesight. The local position
			// below moves it from the model's position to its center.
			this.buffEffect = BattleEffectManager.Instance.PopHeroSkillEffect(this.effectType, this.displayObject.CachedGameObject.transform, this.displayObject.CachedGameObject.transform.position, true, true, EffectLoader.SkillEffectNameType.Other, EffectLoader.SkillEffectNameSuffix.none, EffectLoader.SkillEffectNameSuffix.none);
			this.buffEffect.CachedTransform.localRotation = Quaternion.identity;
			this.buffEffect.CachedTransform.localPosition = this.displayObject.ModelAdaptor.CenterPosition - this.displayObject.ModelAdaptor.Position;
			this.buffEffect.Pause();
			SecondsLaterCallback slc = this.buffEffect.Target.GetSpecifiedComponent<SecondsLaterCallback>();
			slc.time = ScoutSkillEffectDelaySec;
			slc.OnComplete = delegate
			{
				slc.OnComplete = null;
				if (this.buffEffect != null)
				{
					this.buffEffect.Play();
				}
			};

			slc.CountStart();
		}

		/// <summary>
		/// Release of the current marker is delayed by 0.2 s, and buffEffect stays set until then
		/// unless Play replaces it; isPlaying is not reset here, unlike the base.
		/// </summary>
		public override void Dispose()
		{
			// Captured locally so the delayed callback releases this effect even if Play has
			// replaced the field by then. The field is cleared only if it still holds this effect.
			BattleEffect effect = this.buffEffect;
			if (effect == null)
			{
				return;
			}
			SecondsLaterCallback slc = effect.Target.GetSpecifiedComponent<SecondsLaterCallback>();
			slc.time = 0.2f;
			slc.OnComplete = delegate
			{
				slc.OnComplete = null;
				effect.Dispose();
				if (this.buffEffect == effect)
				{
					this.buffEffect = null;
				}
			};

			slc.CountStart();
		}
	}
}
