/*
 * Shares one buff effect among all the regenerating buffs on a hero, which are gathered through
 * AddBuff. Update shows the effect's renderers only while some valid buff is regenerating, and
 * after regeneration starts it waits one heal interval before showing them. OnHealed spawns a
 * separate effect for each positive heal. Dispose drops only the buffs flagged for removal and
 * releases the effects once none remain.
 */
namespace Battle
{
	using System.Collections.Generic;
	using BattleModel;
	using DataModel;
	using Sisters;
	using UnityEngine;

	public class RegeneratingBuffEffect : HealBuffEffect
	{
		private readonly List<RegeneratingBuff> regeneratingBuffList;

		private bool prevRegenerating;

		public RegeneratingBuffEffect(SkillEffectType effectType, SkillStateChangeTarget effectTarget, DisplayObject displayObject) : base(effectType, effectTarget, displayObject)
		{
			this.regeneratingBuffList = new List<RegeneratingBuff>();
			this.prevRegenerating = false;
		}

		public bool NeedPlayEffect
		{
			get
			{
				// True only when exactly one buff is held, as right after the first AddBuff.
				return this.regeneratingBuffList != null && this.regeneratingBuffList.Count == 1;
			}
		}

		public void AddBuff(Buff buff)
		{
			this.regeneratingBuffList.Add(buff as RegeneratingBuff);
		}

		public override void Update()
		{
			// isPlaying stays false until the base Play delay callback runs, so the renderers stay
			// hidden until then.
			if (this.targetHeroModel == null || this.regeneratingBuffList.Count == 0 || this.isPlaying == false)
			{
				this.UpdateWithinEyesightDraw(false);
				return;
			}
			bool isWithinEyeSight = this.targetHeroModel.IsWithinEyesight(BattleCondition.MyArmy.GroupID);
			if (!isWithinEyeSight)
			{
				return;
			}

			bool existRegenerate = this.ExistRegenerateState();
			if (existRegenerate && this.prevRegenerating != existRegenerate)
			{
				if (this.buffEffect.IsPause)
				{
					// Still inside the base Play delay. prevRegenerating is left unchanged, so the
					// start is handled again on a later frame.
					return;
				}

				SecondsLaterCallback slc = this.buffEffect.Target.GetSpecifiedComponent<SecondsLaterCallback>();
				// Uses the shortest interval among valid buffs; for example, 3 s and 1.5 s give
				// 1.5 s. A valid regenerating buff exists on this path, so float.MaxValue is not
				// returned here.
				slc.time = this.GetNearHealFrequencySec();
				slc.OnComplete = delegate
				{
					slc.OnComplete = null;
					this.UpdateWithinEyesightDraw(this.ExistRegenerateState());
				};
				slc.CountStart();
			}
			else if (existRegenerate == false)
			{
				this.UpdateWithinEyesightDraw(false);
			}
			this.prevRegenerating = existRegenerate;
		}

		public override void OnHealed(int healValue)
		{
			if (this.targetHeroModel == null || healValue <= 0)
			{
				return;
			}
			if (this.healEffect != null)
			{
				this.healEffect.Dispose();
				this.healEffect = null;
			}
			bool isWithinEyesight = this.targetHeroModel.IsWithinEyesight(BattleCondition.MyArmy.GroupID);
			this.healEffect = BattleEffectManager.Instance.PopHeroSkillEffect(this.effectType, this.displayObject.CachedTransform, this.displayObject.CachedTransform.position, isWithinEyesight, true, EffectLoader.SkillEffectNameType.Other, EffectLoader.SkillEffectNameSuffix.none, EffectLoader.SkillEffectNameSuffix.none);
			this.healEffect.CachedTransform.localRotation = Quaternion.identity;
			this.healEffect.CachedTransform.localPosition = Vector3.zero;
			this.UpdateWithinEyesightDraw(isWithinEyesight);
		}

		public override void Dispose()
		{
			// Walks backwards so that RemoveAt does not shift entries that have not been checked
			// yet.
			for (int i = this.regeneratingBuffList.Count - 1; i > -1; --i)
			{
				RegeneratingBuff buff = this.regeneratingBuffList[i];
				if (buff.RemoveFlag)
				{
					this.regeneratingBuffList.RemoveAt(i);
				}
			}

			// Other buffs still use the effect, so it is kept and prevRegenerating is not reset.
			if (this.regeneratingBuffList.Count > 0)
			{
				return;
			}
			base.Dispose();
			this.prevRegenerating = false;
		}

		private bool ExistRegenerateState()
		{
			for (int i = 0, count = this.regeneratingBuffList.Count; i < count; ++i)
			{
				RegeneratingBuff regeneratingBuff = this.regeneratingBuffList[i];
				if (!regeneratingBuff.IsValid)
				{
					continue;
				}
				if (regeneratingBuff.IsRegenerating)
				{
					return true;
				}
			}
			return false;
		}

		private float GetNearHealFrequencySec()
		{
			float nearFrequencySec = float.MaxValue;
			for (int i = 0, count = this.regeneratingBuffList.Count; i < count; ++i)
			{
				RegeneratingBuff buff = this.regeneratingBuffList[i];
				if (!buff.IsValid)
				{
					continue;
				}
				if (buff.HealFrequencySec < nearFrequencySec)
				{
					nearFrequencySec = buff.HealFrequencySec;
				}
			}
			return nearFrequencySec;
		}
	}
}
