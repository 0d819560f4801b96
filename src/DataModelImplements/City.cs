/*
 * Holds a city's buildings, resource bonuses, soldiers, soldiers in production and three
 * expansion-object destroy counts as given at construction. The lists are kept by reference, not
 * copied, so the caller's later changes to them show here. Building queries read the building
 * list. Player and civilization come from the G registry, not from the city's own state.
 */
namespace DataModelImplements
{
    using DataModel;
    using DataModel.TroopsClasses;
    using System.Collections.Generic;
    using System.Linq;

    public class City : ICity
    {
        private readonly int maxBuildingId;
        private readonly List<PersonBuilding> buildings;
        private readonly List<PersonResourceBonus> resourceBonuses;
        private readonly List<PersonSoldier> soldiers;
        private readonly List<PersonSoldierProduce> producingSoldiers;
        /// <summary>
        /// The three destroy counts are kept separately by object size: one by one, two by two and
        /// four by four.
        /// </summary>
        private readonly int oneXOneExpandObjectDestroyedCount;
        private readonly int twoXTwoExpandObjectDestroyedCount;
        private readonly int fourXFourExpandObjectDestroyedCount;

        public City(int maxBuildingId, List<PersonBuilding> buildings, List<PersonResourceBonus> resourceBonuses, List<PersonSoldier> soldiers, List<PersonSoldierProduce> producingSoldiers, int oneXOneExpandObjectDestroyedCount, int twoXTwoExpandObjectDestroyedCount, int fourXFourExpandObjectDestroyedCount)
        {
            this.maxBuildingId = maxBuildingId;
            this.buildings = buildings;
            this.resourceBonuses = resourceBonuses;
            this.soldiers = soldiers;
            this.producingSoldiers = producingSoldiers;
            this.oneXOneExpandObjectDestroyedCount = oneXOneExpandObjectDestroyedCount;
            this.twoXTwoExpandObjectDestroyedCount = twoXTwoExpandObjectDestroyedCount;
            this.fourXFourExpandObjectDestroyedCount = fourXFourExpandObjectDestroyedCount;
        }

        /// <summary>
        /// Read from G on every access, so a later replacement of G.playerService is seen here.
        /// </summary>
        public IPlayerService Player { get { return G.playerService; } }

        public IPlayerCivilization PlayerCivilization { get { return G.playerCivilization; } }

        public int[] GetBuildingIds()
        {
            // Ids come in list order, and a duplicate id appears once per building that carries
            // it.
            return this.buildings.Select(building => building.id).ToArray();
        }

        public IBuilding GetBuilding(int buildingId)
        {
            // Find returns the first building with this id, or the type's default when none
            // matches.
            return this.buildings.Find(building => building.id == buildingId);
        }
    }
}
