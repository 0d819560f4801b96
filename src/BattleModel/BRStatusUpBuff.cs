namespace BattleModel
{
	using System.Collections.Generic;
	using Battle;
	using DataModel;

	public class BRStatusUpBuff : Buff
	{
		public IList<TriggerCondition> Triggers { get; } = new List<TriggerCondition>();

		/// <summary>
		/// Boosts one stat once the battle finds its condition met.
		/// </summary>
		public class TriggerCondition
		{
			public TriggerCondition(SkillStateChangeTarget targetStatus, int br)
			{
				this.TargetStatus = targetStatus;
				this.BR = br;
			}

			public SkillStateChangeTarget TargetStatus { get; private set; }

			public int BR { get; private set; }

			public bool IsTriggered { get; set; }
		}
	}
}
