/*
 * Wraps the player's civilization state to expose the current civilization.
 */
namespace DataModelImplements
{
    using DataModel;

    public class PlayerCivilization : IPlayerCivilization
    {
        private readonly PersonCivilizationState civilization;

        public PlayerCivilization(PersonCivilizationState civilization)
        {
            this.civilization = civilization;
        }

        /// <summary>
        /// Finds the entry in civilizations whose civilization_m_id equals the state's current id.
        /// Find gives the type's default when none matches.
        /// </summary>
        public ICivilization CurrentCivilization { get { return this.civilization.civilizations.Find(playerCivilization => playerCivilization.civilization_m_id == this.civilization.civilization_m_id); } }
    }
}
