/*
 * A display object for a hero; HeroModel casts the adaptor's model and gives null when that model
 * is not a BattleHeroModel.
 */
namespace Battle
{
	using BattleModel;
	using UnityEngine;

	public class Hero : DisplayObject
	{
		public Hero(GameObject gameObject, ModelAdaptor modelAdaptor) : base(gameObject, modelAdaptor)
		{
		}

		public BattleHeroModel HeroModel
		{
			get
			{
				return this.ModelAdaptor.BattleDataModel as BattleHeroModel;
			}
		}
	}
}
