namespace BattleModel
{
	using System.Collections.Generic;

	/// <summary>
	/// A unit of the battle. Creating one registers it under its key, so Get finds the battle's
	/// models.
	/// </summary>
	public class BattleBasicModel
	{
		private static readonly Dictionary<int, BattleBasicModel> models = new Dictionary<int, BattleBasicModel>();

		public BattleBasicModel(int modelKey, int groupId)
		{
			this.GroupId = groupId;
			models[modelKey] = this;
		}

		public int GroupId { get; private set; }

		/// <summary>
		/// The other groups that see this unit now; the battle updates it as units move.
		/// </summary>
		public HashSet<int> SightedByGroupIds { get; } = new HashSet<int>();

		public static BattleBasicModel Get(int modelKey)
		{
			BattleBasicModel model;
			return models.TryGetValue(modelKey, out model) ? model : null;
		}

		public bool IsWithinEyesight(int groupId)
		{
			return groupId == this.GroupId || this.SightedByGroupIds.Contains(groupId);
		}
	}
}
