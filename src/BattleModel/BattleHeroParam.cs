namespace BattleModel
{
	using System.Collections.Generic;
	using Battle;
	using DataModel;

	public class BattleHeroParam
	{
		/// <summary>
		/// The buffs on the hero now: the battle adds a buff when it is applied and removes it when
		/// it ends.
		/// </summary>
		public List<Buff> Buffs { get; } = new List<Buff>();

		public List<SkillStateChangeTarget> Skills { get; } = new List<SkillStateChangeTarget>();

		public bool ExistBuff(SkillStateChangeTarget target)
		{
			return this.Buffs.Exists(buff => buff.BuffTarget == target);
		}

		public bool ExistSkill(SkillStateChangeTarget target)
		{
			return this.Skills.Contains(target);
		}
	}
}
