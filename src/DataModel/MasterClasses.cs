namespace DataModel
{
    using System.Collections.Generic;

    public class BuildingMaster
    {
        public BuildingMaster(int building_m_id, BuildingCategory1 building_category, BuildingCategory category, int civilization_m_id)
        {
            this.building_m_id = building_m_id;
            this.building_category = building_category;
            this.category = category;
            this.civilization_m_id = civilization_m_id;
        }

        public int building_m_id { get; }
        public BuildingCategory1 building_category { get; }
        public BuildingCategory category { get; }
        public int civilization_m_id { get; }
    }

    public class BuildingLevelMaster
    {
        public BuildingLevelMaster(int building_m_id, int level, int periodBuild, int age)
        {
            this.building_m_id = building_m_id;
            this.level = level;
            this.PeriodBuild = periodBuild;
            this.age = age;
        }

        public int building_m_id { get; }
        public int level { get; }
        public int PeriodBuild { get; }
        public int age { get; }
    }

    public class CivilizationMaster
    {
        public CivilizationMaster(int civilization_m_id)
        {
            this.civilization_m_id = civilization_m_id;
        }

        public int civilization_m_id { get; }
    }

    /// <summary>
    /// A row of the tier master (tier.json): the async-battle class of the players of that tier.
    /// </summary>
    public class TierMaster : ITierInformation
    {
        public int TierId { get; set; }
        public string CurrentClassName { get; set; }
        public string LargeIconSpriteName { get; set; }
    }

    public interface IBuildingMasterRepository
    {
        IList<BuildingMaster> GetBuildingClassMasterList();

        BuildingMaster GetBuildingClassMaster(int building_m_id);

        BuildingLevelMaster GetBuildingLevelMaster(int building_m_id, int level);
    }
}
