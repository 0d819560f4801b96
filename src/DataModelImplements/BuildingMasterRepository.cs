/*
 * Answers building lookups by linear search over two lists given at construction: one of building
 * rows and one of level rows.
 */
namespace DataModelImplements
{
    using DataModel;
    using System.Collections.Generic;

    public class BuildingMasterRepository : IBuildingMasterRepository
    {
        private readonly List<BuildingMaster> classes;

        private readonly List<BuildingLevelMaster> levels;

        public BuildingMasterRepository(List<BuildingMaster> classes, List<BuildingLevelMaster> levels)
        {
            this.classes = classes;
            this.levels = levels;
        }

        public IList<BuildingMaster> GetBuildingClassMasterList()
        {
            // Returns the stored list itself, so a caller that changes it changes the repository's
            // data.
            return this.classes;
        }

        public BuildingMaster GetBuildingClassMaster(int building_m_id)
        {
            // The first match wins when ids repeat, and the result is null when nothing matches.
            return this.classes.Find(master => master.building_m_id == building_m_id);
        }

        public BuildingLevelMaster GetBuildingLevelMaster(int building_m_id, int level)
        {
            // The first row matching both id and level wins, and the result is null when no row
            // matches the pair.
            return this.levels.Find(master => (master.building_m_id == building_m_id) && (master.level == level));
        }
    }
}
