/*
 * Plays battle sound effects through the shared SoundManager, and builds each skill's event name
 * from its effect type and suffix.
 */
namespace Battle
{
	using Daughters;
	using DataModel;

	public static class BattleSound
	{
		public static void PlaySE(string eventName)
		{
			SoundManager.Instance.PlaySE(eventName);
		}

		/// <summary>
		/// For example Play_SE_SKILL_DOWN_MONITORING.
		/// </summary>
		public static void PlaySkillSE(SkillEffectType effectType, EffectLoader.SkillEffectNameSuffix suffix)
		{
			// The effect name plus any suffix is upper-cased, so br_status_up with suffix a gives
			// Play_SE_SKILL_BR_STATUS_UP_A.
			PlaySE("Play_SE_SKILL_" + (effectType + EffectLoader.Suffix(suffix)).ToUpperInvariant());
		}
	}
}
