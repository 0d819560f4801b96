/*
 * Shows one persistent effect for each stat raised by a BR status-up buff on a hero, and plays a
 * skill cut-in when new ones appear. Play is empty, so nothing is drawn until Update finds a fired
 * trigger for defence, move speed or attack power. Update then spawns that stat's effect and
 * stores it in buffEffects under the stat. Dispose releases every stored effect and empties the
 * map, so the same stats can fire again later.
 */
namespace Battle
{
	using System.Collections.Generic;
	using BattleModel;
	using DataModel;
	using Sisters;
	using UnityEngine;

	public class BRStatusUpBuffEffect : BuffEffectBase
	{
		private Hero heroObject;

		private BRStatusUpBuff brStatusBuff;

		/// <summary>
		/// Holds one effect per stat. A key already present means that stat's effect exists, so its
		/// trigger is skipped on later frames.
		/// </summary>
		private Dictionary<SkillStateChangeTarget, BattleEffect> buffEffects = new Dictionary<SkillStateChangeTarget, BattleEffect>();

		public BRStatusUpBuffEffect(Buff buff, DisplayObject displayObject)
			: base(buff.BuffEffectType, buff.BuffTarget, displayObject)
		{
			this.brStatusBuff = buff as BRStatusUpBuff;
			// Null when the display object is not a Hero; the cut-in is then skipped, but the
			// effects are still shown.
			this.heroObject = displayObject as Hero;
		}

		public override void Play()
		{
		}

		public override void Dispose()
		{
			foreach (BattleEffect buffEffect in this.buffEffects.Values)
			{
				buffEffect.Dispose();
			}
			this.buffEffects.Clear();
			base.Dispose();
		}

		public override void UpdateWithinEyesightDraw(bool isWithinEyesight)
		{
			foreach (BattleEffect value in this.buffEffects.Values)
			{
				if (value == null || value.Renderers == null)
				{
					continue;
				}
				for (int i = 0, count = value.Renderers.Length; i < count; ++i)
				{
					if (value.Renderers[i] != null)
					{
						value.Renderers[i].enabled = isWithinEyesight;
					}
				}
			}
			base.UpdateWithinEyesightDraw(isWithinEyesight);
		}

		public override void Update()
			{
				if (this.brStatusBuff == null || !this.brStatusBuff.IsValid)
				{
					return;
				}

				// Among the triggers that get an effect in this call, this keeps the one with the
				// highest BR. On equal BR the later trigger wins, because of the <= compare.
				BRStatusUpBuff.TriggerCondition maxBRTriggerCondition = null;
				foreach (BRStatusUpBuff.TriggerCondition trigger in this.brStatusBuff.Triggers)
				{
						if (this.buffEffects.ContainsKey(trigger.TargetStatus))
						{
							continue;
						}
						if (!trigger.IsTriggered)
						{
							continue;
						}

						EffectLoader.SkillEffectNameSuffix effectSuffix = EffectLoader.SkillEffectNameSuffix.none;
						switch (trigger.TargetStatus)
						{
							case SkillStateChangeTarget.defence:
								effectSuffix = EffectLoader.SkillEffectNameSuffix.a;
								break;
							case SkillStateChangeTarget.move_speed:
								effectSuffix = EffectLoader.SkillEffectNameSuffix.b;
								break;
							case SkillStateChangeTarget.attack_power:
								effectSuffix = EffectLoader.SkillEffectNameSuffix.c;
								break;
							default:
								// This continue leaves the switch and moves on to the next
								// trigger, so any other stat gets no effect and cannot choose the
								// cut-in.
								continue;
						}

						bool isWithinEyeSight = this.targetHeroModel.IsWithinEyesight(BattleCondition.MyArmy.GroupID);
						BattleEffect brBuffEffect = BattleEffectManager.Instance.PopHeroSkillEffect(this.effectType, this.displayObject.CachedTransform, this.displayObject.CachedTransform.position, isWithinEyeSight, true, EffectLoader.SkillEffectNameType.Skill, effectSuffix, effectSuffix, null);
						brBuffEffect.CachedTransform.localRotation = Quaternion.identity;
						brBuffEffect.CachedTransform.localPosition = Vector3.zero;
						this.buffEffects.Add(trigger.TargetStatus, brBuffEffect);
						// Runs after each Add so the new effect's renderers match eyesight. It
						// also reapplies the flag to every effect already stored.
						this.UpdateWithinEyesightDraw(isWithinEyeSight);
						if (maxBRTriggerCondition == null || maxBRTriggerCondition.BR <= trigger.BR)
						{
							maxBRTriggerCondition = trigger;
						}
					}
					// The cut-in runs at most once per Update, and only when an effect was created
					// in this call. For example, defence at BR 3 and attack power at BR 5 firing
					// together show the attack power text.
					if (this.heroObject != null && maxBRTriggerCondition != null)
					{
					string skillCutinDetails = string.Empty;
					switch (maxBRTriggerCondition.TargetStatus)
					{
						case SkillStateChangeTarget.defence:
							skillCutinDetails = "DES_SKILL_BR_STATUS_UP_CUTIN_1";
							break;
						case SkillStateChangeTarget.move_speed:
							skillCutinDetails = "DES_SKILL_BR_STATUS_UP_CUTIN_2";
							break;
						case SkillStateChangeTarget.attack_power:
							skillCutinDetails = "DES_SKILL_BR_STATUS_UP_CUTIN_3";
							break;
						}
						BattleEffectManager.Instance.AddSkillCutinHero(this.heroObject.HeroModel, true, false, this.heroObject.HeroModel.GetCustomSkillDescription(skillCutinDetails));
					}
				}
			}
		}
