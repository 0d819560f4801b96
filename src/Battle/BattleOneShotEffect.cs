namespace Battle
{
	/// <summary>
	/// An effect whose animation plays once, as a heal's does.
	/// </summary>
	public class BattleOneShotEffect : BattleEffect
	{
		private void Awake()
		{
			this.loop = false;
		}
	}
}
