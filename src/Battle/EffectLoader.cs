namespace Battle
{
	using DataModel;

	/// <summary>
	/// Names the prefabs of the skill effects.
	/// </summary>
	public class EffectLoader
	{
		public enum SkillEffectNameType
		{
			Skill,
			Other,
		}

		public enum SkillEffectNameSuffix
		{
			none,
			a,
			b,
			c,
		}

		/// <summary>
		/// For example Battle/Effect/skill_br_status_up_a_a or Battle/Effect/other_scout.
		/// </summary>
		public static string GetSkillEffectPath(SkillEffectType effectType, SkillEffectNameType nameType, SkillEffectNameSuffix suffix1, SkillEffectNameSuffix suffix2)
		{
			return "Battle/Effect/" + nameType.ToString().ToLowerInvariant() + "_" + effectType + Suffix(suffix1) + Suffix(suffix2);
		}

		internal static string Suffix(SkillEffectNameSuffix suffix)
		{
			return suffix == SkillEffectNameSuffix.none ? string.Empty : "_" + suffix;
		}
	}
}
