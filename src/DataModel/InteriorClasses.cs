namespace DataModel
{
    using DataModel.TroopsClasses;
    using DataModelImplements;
    using System.Collections.Generic;

    public class Interior
    {
        public Interior(long last_command_id, int max_building_id, Dictionary<string, object> setting_data, List<PersonSoldier> soldiers, PersonPossession possession, List<PersonSoldierProduce> producing_soldiers, List<PersonBuildingItem> building_items, List<PersonBuilding> buildings, List<PersonResourceBonus> resource_bonuses, List<PersonUnlockedTechnology> unlocked_technologies, PersonCivilizationState civilization)
        {
            this.last_command_id = last_command_id;
            this.max_building_id = max_building_id;
            this.setting_data = setting_data;
            this.soldiers = soldiers;
            this.possession = possession;
            this.producing_soldiers = producing_soldiers;
            this.building_items = building_items;
            this.buildings = buildings;
            this.resource_bonuses = resource_bonuses;
            this.unlocked_technologies = unlocked_technologies;
            this.civilization = civilization;
        }

        public long last_command_id { get; }
        public int max_building_id { get; }
        public Dictionary<string, object> setting_data { get; }
        public List<PersonSoldier> soldiers { get; }
        public PersonPossession possession { get; }
        public List<PersonSoldierProduce> producing_soldiers { get; }
        public List<PersonBuildingItem> building_items { get; }
        public List<PersonBuilding> buildings { get; }
        public List<PersonResourceBonus> resource_bonuses { get; }
        public List<PersonUnlockedTechnology> unlocked_technologies { get; }
        public PersonCivilizationState civilization { get; }
    }

    public class PersonPossession
    {
        public PersonPossession(int virtual_money, int a2, int wood, int stone, int gold, int food, int merge_success_bonus, int obtained_civilization_point, int consumed_civilization_point, int proof_point)
        {
            this.virtual_money = virtual_money;
            this.wood = wood;
            this.stone = stone;
            this.gold = gold;
            this.food = food;
            this.merge_success_bonus = merge_success_bonus;
        }

        public int virtual_money { get; }
        public int wood { get; }
        public int stone { get; }
        public int gold { get; }
        public int food { get; }
        public int merge_success_bonus { get; }
    }

    public class PersonCivilizationState
    {
        public PersonCivilizationState(int civilization_m_id, long? a2, List<PersonCivilization> civilizations)
        {
            this.civilization_m_id = civilization_m_id;
            this.civilizations = civilizations;
        }

        public int civilization_m_id { get; }
        public List<PersonCivilization> civilizations { get; }
    }

    public class PersonCivilization : ICivilization
    {
        public PersonCivilization(int civilization_m_id)
        {
            this.civilization_m_id = civilization_m_id;
        }

        public int civilization_m_id { get; }
        public int CivilizationID { get { return this.civilization_m_id; } }
    }

    public class PersonBuilding : IBuilding
    {
        public PersonBuilding(int id, int building_m_id, int x, int y, int level, long build_time, long remove_time, long raise_level_time, long storage_time, int received_civ_exp_level, long received_civ_exp_time, int civilization_m_id, int place_civilization_m_id)
        {
            this.id = id;
            this.building_m_id = building_m_id;
            this.x = x;
            this.y = y;
            this.level = level;
            this.build_time = build_time;
            this.civilization_m_id = civilization_m_id;
        }

        public int id { get; }
        public int building_m_id { get; }
        public int x { get; }
        public int y { get; }
        public int level { get; }
        public long build_time { get; }
        public int civilization_m_id { get; }
        public BuildingCategory BuildingCategory { get { return G.buildingMRepos.GetBuildingClassMaster(this.building_m_id).category; } }
        public int BuildingClassId { get { return this.building_m_id; } }
        public int CivilizationAge { get { return G.buildingMRepos.GetBuildingLevelMaster(this.building_m_id, this.level).age; } }
        public int CivilizationId { get { return this.civilization_m_id; } }
    }

    public class PersonBuildingItem
    {
    }

    public class PersonItem
    {
    }

    public class PersonResourceBonus
    {
    }

    public class PersonUnlockedTechnology
    {
    }

    public class ResourceSet
    {
        public ResourceSet(int food, int wood, int stone, int gold)
        {
            this.Food = food;
            this.Wood = wood;
            this.Stone = stone;
            this.Gold = gold;
        }

        public int Food { get; }
        public int Wood { get; }
        public int Stone { get; }
        public int Gold { get; }
    }
}
