/*
 * Identifies an army by its group id, which is fixed at construction.
 */
namespace Battle
{
	public class BattleArmy
	{
		public BattleArmy(int groupId)
		{
			this.GroupID = groupId;
		}

		public int GroupID { get; private set; }
	}
}
