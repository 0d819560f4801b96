/*
 * A regenerating buff holding its on state and its heal interval in seconds.
 */
namespace BattleModel
{
	using Battle;

	public class RegeneratingBuff : Buff
	{
		public bool IsRegenerating { get; set; }

		public float HealFrequencySec { get; set; }
	}
}
