/*
 * A battle unit that is a hero. It carries its hero id, skill names and parameters, and compares
 * its group with BattleCondition.MyArmy to tell whether it is on the player's side.
 */
namespace BattleModel
{
	using Battle;
	using DataModelImplements;

	public class BattleHeroModel : BattleBasicModel
	{
		public BattleHeroModel(int modelKey, int groupId, int heroId) : base(modelKey, groupId)
		{
			this.HeroId = heroId;
		}

		public int HeroId { get; private set; }

		public string SkillName { get; set; }

		public string CustomSkillName { get; set; }

		public BattleHeroParam HeroParam { get; } = new BattleHeroParam();

		public bool IsPlayerGroup()
		{
			// Needs BattleCondition.MyArmy to be set first; while it is null this line throws
			// NullReferenceException.
			return this.GroupId == BattleCondition.MyArmy.GroupID;
		}

		public string GetCustomSkillDescription(string key)
		{
			// Looks the key up in the same mapping that DMUtility.GetDicMappedString reads.
			return G.uiDicMapping.Get(key);
		}
	}
}
