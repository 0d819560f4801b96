namespace Battle
{
	using BattleModel;
	using UnityEngine;

	/// <summary>
	/// Where a model stands on the field, for its display object; the battle moves Position.
	/// </summary>
	public class ModelAdaptor
	{
		private readonly float height;

		public ModelAdaptor(BattleBasicModel battleDataModel, float height)
		{
			this.BattleDataModel = battleDataModel;
			this.height = height;
		}

		public BattleBasicModel BattleDataModel { get; private set; }

		public Vector3 Position { get; set; }

		public Vector3 CenterPosition
		{
			get
			{
				return this.Position + new Vector3(0f, this.height * 0.5f, 0f);
			}
		}
	}
}
