/*
 * A down-monitoring buff with a flag for whether it has triggered.
 */
namespace BattleModel
{
	using Battle;

	public class DownMonitoringBuff : Buff
	{
		public bool IsTriggered { get; set; }
	}
}
