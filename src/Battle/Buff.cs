namespace Battle
{
	using DataModel;

	/// <summary>
	/// A skill's effect on a unit for a while, as the battle applies it.
	/// </summary>
	public class Buff
	{
		public SkillEffectType BuffEffectType { get; set; }

		public SkillStateChangeTarget BuffTarget { get; set; }

		/// <summary>
		/// The model key of the unit whose skill gave the buff.
		/// </summary>
		public int UserModelKey { get; set; }

		/// <summary>
		/// False once the buff has run out; RemoveFlag is set when the battle takes it off.
		/// </summary>
		public bool IsValid { get; set; } = true;

		public bool RemoveFlag { get; set; }
	}
}
