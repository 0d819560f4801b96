/*
 * Shows the buff effect on a hero only while its down-monitoring buff is triggered. Each time the
 * trigger turns on, the effect restarts and a sound plays.
 */
namespace Battle
{
	using BattleModel;
	using DataModel;
	using UnityEngine;

	public class DownMonitoringBuffEffect : BuffEffectBase
	{
		private DownMonitoringBuff downMonitoringBuff;

		private bool prevTriggered;

		public DownMonitoringBuffEffect(Buff buff, DisplayObject displayObject) : base(buff.BuffEffectType, buff.BuffTarget, displayObject)
		{
			this.downMonitoringBuff = buff as DownMonitoringBuff;
		}

		public override void UpdateWithinEyesightDraw(bool isWithinEyesight)
		{
			if (isWithinEyesight)
			{
				// When the hero is in view, visibility follows the trigger state rather than the
				// passed flag; out of view, the renderers are hidden.
				base.UpdateWithinEyesightDraw(this.downMonitoringBuff.IsTriggered);
			}
			else
			{
				base.UpdateWithinEyesightDraw(isWithinEyesight);
			}
		}

		public override void Update()
		{
			if (this.targetHeroModel == null || this.downMonitoringBuff == null)
			{
				return;
			}

			bool isWithinEyeSight = this.targetHeroModel.IsWithinEyesight(BattleCondition.MyArmy.GroupID);
			if (!isWithinEyeSight)
			{
				// Returns before prevTriggered is updated, so a change that happens out of view is
				// handled once the hero is seen again.
				return;
			}

			if (this.prevTriggered != this.downMonitoringBuff.IsTriggered)
			{
				if (this.downMonitoringBuff.IsTriggered)
				{
					this.buffEffect.Stop();
					this.buffEffect.Play();
					BattleSound.PlaySkillSE(this.effectType, EffectLoader.SkillEffectNameSuffix.none);
				}
				this.UpdateWithinEyesightDraw(this.downMonitoringBuff.IsTriggered);
			}
			this.prevTriggered = this.downMonitoringBuff.IsTriggered;
		}
	}
}
