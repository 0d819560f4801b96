namespace Battle
{
	public static class BattleCondition
	{
		/// <summary>
		/// The player's army; the battle sets it when it starts.
		/// </summary>
		public static BattleArmy MyArmy { get; set; }
	}
}
