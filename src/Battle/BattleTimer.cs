namespace Battle
{
	public static class BattleTimer
	{
		/// <summary>
		/// Seconds the battle has run; BattleEffectManager advances it each frame.
		/// </summary>
		public static float elapsedTime;
	}
}
