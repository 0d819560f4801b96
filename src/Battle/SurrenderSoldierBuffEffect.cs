/*
 * Shows nothing while the buff lasts, because Play is empty. Instead, each positive heal spawns a
 * short effect that starts 0.2 s later.
 */
namespace Battle
{
	using DataModel;
	using UnityEngine;

	public class SurrenderSoldierBuffEffect : HealBuffEffect
	{
		public SurrenderSoldierBuffEffect(Buff buff, DisplayObject displayObject) : base(buff.BuffEffectType, buff.BuffTarget, displayObject)
		{
		}

		public override void Play()
		{
		}

		public override void OnHealed(int healValue)
			{
				if (this.targetHeroModel == null || healValue <= 0)
				{
					return;
				}
				// A new heal replaces the previous heal effect, even one that has not started yet.
				if (this.healEffect != null)
				{
					this.healEffect.Dispose();
					this.healEffect = null;
				}
				bool isWithinEyeSight = this.targetHeroModel.IsWithinEyesight(BattleCondition.MyArmy.GroupID);
				this.healEffect = BattleEffectManager.Instance.PopHeroSkillEffect(this.effectType, this.displayObject.CachedTransform, this.displayObject.CachedTransform.position, isWithinEyeSight, true, EffectLoader.SkillEffectNameType.Skill, EffectLoader.SkillEffectNameSuffix.none, EffectLoader.SkillEffectNameSuffix.none);
				this.healEffect.CachedTransform.localRotation = Quaternion.identity;
				this.healEffect.CachedTransform.localPosition = Vector3.zero;
				this.UpdateWithinEyesightDraw(isWithinEyeSight);
				// The effect is held paused until the 0.2 s callback runs. The null check in that
				// callback covers Dispose having cleared the field in the meantime.
				this.healEffect.Pause();
				SecondsLaterCallback slc = this.healEffect.Target.GetSpecifiedComponent<SecondsLaterCallback>();
				slc.time = 0.2f;
				slc.OnComplete = delegate
				{
					slc.OnComplete = null;
					if (this.healEffect != null)
					{
						this.healEffect.Play();
					}
				};

				slc.CountStart();
			}
		}
	}
