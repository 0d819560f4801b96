/*
 * Builds a complete AccountLoginResponse from local defaults rather than from received data, so
 * code that consumes a login response can start from a known player state. The constructor seeds
 * every value: resources, currency, civilization data, a finished town center, and fixed
 * login-bonus and news entries. Callers then adjust that state through the public properties,
 * AddNewBuilding, AddHero, AddDeck and FavoriteIndex. Create assembles the result on each call by
 * converting stored hero records, building the person, possession and interior, and adding a fixed
 * seven-member alliance. Town-center and building setup read the building master repository and
 * the clock through G, so those must be available before the constructor runs.
 */
namespace DataModel
{
    using DataModel.TroopsClasses;
    using Sisters;
    using System;
    using System.Collections.Generic;

    public class AccountLoginResponseFactory
    {
        /// <summary>
        /// Held apart from the other buildings so that it keeps id 1 and Buildings always lists it
        /// first; only SetTownCenter assigns it.
        /// </summary>
        private PersonBuilding TownCenter;

        /// <summary>
        /// Holds only buildings added through AddNewBuilding, never a town center, because the long
        /// overload rejects that category.
        /// </summary>
        private List<PersonBuilding> buildings;

        /// <summary>
        /// Starts at 0, so until FavoriteIndex is set, AddDeck marks the first deck it creates as
        /// the favorite.
        /// </summary>
        private int favoriteIndex;

        public AccountLoginResponseFactory()
        {
            this.PlayerLevel = 1;
            this.Resource = new ResourceSet(10000, 10000, 10000, 10000);
            this.VirtualMoney = 10000;
            this.ObtainedCivilizationPoint = 0;
            this.ConsumedCivilizationPoint = 0;
            this.ProofPoint = 0;
            this.UnlockedTechnologies = new List<PersonUnlockedTechnology>();
            this.PlayerCivilizationData = new CivilizationDataFactory().Create();
            this.MergeSuccessBonus = -1;
            this.buildings = new List<PersonBuilding>();
            this.Soldiers = new List<PersonSoldier>();
            this.ProducingSoldiers = new List<PersonSoldierProduce>();
            // Id 1 belongs to the town center created below. AddNewBuilding increments before use,
            // so the first added building gets id 2.
            this.MaxBuildingId = 1;
            this.UnlockedBlocks = new List<int>();
            // Must come after PlayerCivilizationData is assigned, because the town center takes
            // the civilization id of its first entry; that list must hold at least one entry.
            // Throws if the master data has no town-center building.
            this.SetTownCenter(20, 20, DataModelImplements.G.Clock.Now, this.PlayerCivilizationData[0].civilization_m_id);
            this.Heroes = new List<HeroInstanceData>();
            this.Decks = new List<PersonBattleDeck>();
            this.PersonData = new Dictionary<string, object>();
            this.Items = new List<PersonItem>();
            this.BuildingItems = new List<PersonBuildingItem>();
            this.GroundUnlockItem = 0;
            this.ResourceBonuses = new List<PersonResourceBonus>();
            // The day value is taken from the clock when the factory is constructed, not when
            // Create runs. The two food elements carry the values 100 and 200.
            this.LoginBonusInfo = new LoginBonusInitialInfo(1, TimeUtil.TotalDaysInAoeTime(DataModelImplements.G.Clock.Now), 1, new List<GameElement> { new GameElement(GameElementType.food, 0, 100), new GameElement(GameElementType.food, 0, 200) });
            this.KnownHeroMIds = new List<int> { 1, 2, 3 };
            this.SpecialNews = new List<SpecialNews>();
            this.SpecialNews = new List<SpecialNews> { new SpecialNews(1, SpecialNewsLinkType.shop_gem, null, "ui-background.unity3d|bg-window-briton", null, null, 100, 100, "description", "Title") };
            this.PersonAchievedObjective = new List<PersonAchievedObjective>();
            this.PersonObjectiveStatistic = new List<PersonObjectiveStatistic>();
            this.PersonAchievedLimitedObjective = new List<PersonAchievedLimitedObjective>();
            this.PersonLimitedObjectiveStatistic = new List<PersonLimitedObjectiveStatistic>();
            this.DataLink = new DeviceDataLinkState(false, false, new List<int>());
            this.IsInJapan = false;
        }

        /// <summary>
        /// Fixed identity with id 1 and name "me". Only the level follows PlayerLevel, and
        /// isTutorialClear chooses between COMPLETE_ALL_FOR_JP_ONLY and INCOMPLETE tutorial
        /// progress.
        /// </summary>
        private PrivatePerson CreatePerson(bool isTutorialClear = true)
        {
            return new PrivatePerson(1, "me", this.PlayerLevel, 1, 0L, 0L, SnsType.no_sns, 0, 2, LanguageCode.JA, new List<int> { 1, 2, 3 }, new List<int> { 1, 2, 3 }, 1, 0, 1, isTutorialClear ? TutorialProgress.COMPLETE_ALL_FOR_JP_ONLY : TutorialProgress.INCOMPLETE, 0, true, string.Empty, string.Empty, 0L);
        }

        /// <summary>
        /// Each call builds a fresh building list with the town center first and a fresh possession
        /// from the current property values. The civilization state uses the id of the first
        /// PlayerCivilizationData entry.
        /// </summary>
        private Interior CreateInterior()
        {
            return new Interior(0L, this.MaxBuildingId, this.PersonData, this.Soldiers, this.CreatePossession(), this.ProducingSoldiers, this.BuildingItems, this.Buildings, this.ResourceBonuses, this.UnlockedTechnologies, new PersonCivilizationState(this.PlayerCivilizationData[0].civilization_m_id, null, this.PlayerCivilizationData));
        }

        /// <summary>
        /// Produces decks with ids 1–3 and indexes 0–2, with only the first flagged as favorite.
        /// Each deck holds three identical entries made from the first hero and the first soldier
        /// type, so both arrays need at least one element.
        /// </summary>
        private List<PersonBattleDeck> CreateDecks(HeroInstanceData[] dummyHeroData, int[] soldierTypeIds)
        {
            List<PersonBattleDeck> list = new List<PersonBattleDeck>();
            for (int i = 0; i < 3; i++)
            {
                list.Add(new PersonBattleDeck(i + 1, string.Format("DeckName{0:D2}", i + 1), i, i == 0, new List<PersonBattleDeckDetail>
				{
					new PersonBattleDeckDetail(dummyHeroData[0].ID, soldierTypeIds[0], 0),
					new PersonBattleDeckDetail(dummyHeroData[0].ID, soldierTypeIds[0], 0),
					new PersonBattleDeckDetail(dummyHeroData[0].ID, soldierTypeIds[0], 0)
				}));
            }
            return list;
        }

        /// <summary>
        /// Values are read at call time, so changes to Resource, VirtualMoney or the point
        /// properties after construction appear in the next Create. Resources are passed in the
        /// order wood, stone, gold, food.
        /// </summary>
        private PersonPossession CreatePossession()
        {
            return new PersonPossession(this.VirtualMoney, 2000, this.Resource.Wood, this.Resource.Stone, this.Resource.Gold, this.Resource.Food, this.MergeSuccessBonus, this.ObtainedCivilizationPoint, this.ConsumedCivilizationPoint, this.ProofPoint);
        }

        /// <summary>
        /// Output order matches input order. Every PersonHero is stamped with the clock time of
        /// this call, not the time AddHero was called.
        /// </summary>
        private List<PersonHero> CreateHeroes(HeroInstanceData[] dummyHeroData)
        {
            List<PersonHero> list = new List<PersonHero>();
            for (int i = 0; i < dummyHeroData.Length; i++)
            {
                HeroInstanceData data = dummyHeroData[i];
                list.Add(new PersonHero(data.ID, data.Exp, data.LevelCapUpCount, data.Level, data.Hero_m_id, DataModelImplements.G.Clock.Now));
            }
            return list;
        }

        /// <summary>
        /// Heroes, person, possession and interior are rebuilt from the current state on every
        /// call, so each Create reflects all changes made so far. The alliance, member list and
        /// join application are the same fixed sample data every time. The remaining counters,
        /// battle counts and chat info are empty, zero or null.
        /// </summary>
        public AccountLoginResponse Create(bool isTutorialClear = true)
        {
            List<AllianceMemberWithPersonInfo> list = new List<AllianceMemberWithPersonInfo> { new AllianceMemberWithPersonInfo(new OtherPerson(1, "name_1", 1, 1, 1, 1, 1, 1395035100L, SnsType.no_sns, 3, 0, 1), 0, 0, 0, 0, 0, 4, 0, null, 1395034100L), new AllianceMemberWithPersonInfo(new OtherPerson(2, "name_2", 1, 1, 1, 1, 1, 1395035099L, SnsType.no_sns, 3, 0, 1), 900, 900, 900, 900, 9, 5, 0, null, 1395034101L), new AllianceMemberWithPersonInfo(new OtherPerson(3, "name_3", 1, 1, 1, 1, 1, 1395035098L, SnsType.no_sns, 3, 0, 1), 800, 800, 800, 800, 8, 6, 0, null, 1395034102L), new AllianceMemberWithPersonInfo(new OtherPerson(4, "name_4", 1, 1, 1, 1, 1, 1395035097L, SnsType.no_sns, 3, 0, 1), 700, 700, 700, 700, 7, 7, 0, null, 1395034103L), new AllianceMemberWithPersonInfo(new OtherPerson(5, "name_5", 1, 1, 1, 1, 1, 1395035096L, SnsType.no_sns, 3, 0, 1), 600, 600, 600, 600, 6, 8, 0, null, 1395034007L), new AllianceMemberWithPersonInfo(new OtherPerson(6, "name_6", 1, 1, 1, 1, 1, 1395035095L, SnsType.no_sns, 3, 0, 1), 500, 500, 500, 500, 5, 9, 0, null, 1395034006L), new AllianceMemberWithPersonInfo(new OtherPerson(7, "name_7", 1, 1, 1, 1, 1, 1395035094L, SnsType.no_sns, 3, 0, 1), 400, 400, 400, 100, 4, 10, 0, null, 1395034005L) };
            // The member count argument is list.Count, which is 7 here, so it always matches the
            // member list handed to the response.
            PrivateAlliance privateAlliance = new PrivateAlliance(1L, "alliance_1", 1, 10, new OtherPerson(1, "player_1", 1, 1, 1, 1, 1, 1395035100L, SnsType.no_sns, 3, 0, 1), 1, 1, 0, 10, 10, string.Empty, false, null, new List<int> { 
                1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 
                11, 12, 13, 14, 15, 16, 17
            }, new AllianceRank(1L, 1, 1, 10), list.Count, null, AlliancePlayStyle.casual, AlliancePlayMotivation.casual_play, string.Empty, false);
            AllianceJoinAppWithAllianceInfo myJoinApplication = new AllianceJoinAppWithAllianceInfo(new OtherAlliance(1L, "alliance_1", 1, 10, new OtherPerson(3, "player_3", 1, 1, 1, 1, 1, 1395035100L, SnsType.no_sns, 3, 0, 1), 1, 1, 0, "abc", false, null, 1, AlliancePlayStyle.casual, AlliancePlayMotivation.casual_play, string.Empty, false), 1395035101L);
            Interior interior = this.CreateInterior();
            return new AccountLoginResponse(new List<AllianceLimitedCommodityCounter>(), privateAlliance, list, myJoinApplication, this.Decks, this.CreateHeroes(this.Heroes.ToArray()), this.Items, new List<PersonLimitedCommodityCounter>(), new List<PersonLimitedVirtualMoneyCounter>(), this.CreatePerson(isTutorialClear), string.Empty, string.Empty, new AsyncOffensiveBattleCount(0, 0), this.LoginBonusInfo, this.SpecialNews, 0, 0, 0, this.PersonAchievedObjective, this.PersonObjectiveStatistic, this.PersonAchievedLimitedObjective, this.PersonLimitedObjectiveStatistic, interior, this.DataLink, 0, this.IsInJapan, 0, 0L, false, null, new ChatConnectionInfo(0, null, null));
        }

        /// <summary>
        /// Uses the first building class master whose category is town center and stops there. The
        /// build time is moved back by the level-1 PeriodBuild so that build time plus that period
        /// equals now; for example, now 1000 with PeriodBuild 300 gives 700. Each call replaces the
        /// previous town center with a new level-1 building whose id is 1.
        /// </summary>
        public void SetTownCenter(int x, int y, long now, int civilization_m_id)
        {
            foreach (BuildingMaster master in DataModelImplements.G.buildingMRepos.GetBuildingClassMasterList())
            {
                if (master.building_category == BuildingCategory1.TOWN_CENter)
                {
                    long buildTime = now - DataModelImplements.G.buildingMRepos.GetBuildingLevelMaster(master.building_m_id, 1).PeriodBuild;
                    this.TownCenter = new PersonBuilding(1, master.building_m_id, x, y, 1, buildTime, 0L, 0L, 0L, 0, 0L, civilization_m_id, civilization_m_id);
                    return;
                }
            }
            // Reached only when no building class master has the town-center category.
            throw new Exception("town_center not found");
        }

        /// <summary>
        /// Creates a level-1 building with no removal, no level raise and no civilization
        /// experience received. Its storage time equals its build time, and its civilization
        /// defaults to 1.
        /// </summary>
        public void AddNewBuilding(int buildingClassId, int x, int y, long buildTime, int civilizationMID = 1)
        {
            this.AddNewBuilding(buildingClassId, x, y, buildTime, 0L, 1, 0L, buildTime, 0L, civilizationMID, 0);
        }

        /// <summary>
        /// The single town center lives in TownCenter, so a building of that category is refused
        /// here. The same civilization id fills both civilization parameters.
        /// </summary>
        public void AddNewBuilding(int building_m_id, int x, int y, long build_time, long remove_time, int level_value, long raise_level_time, long storage_time, long received_civ_exp_time, int civilization_m_id, int received_civ_exp_level)
        {
            if (DataModelImplements.G.buildingMRepos.GetBuildingClassMaster(building_m_id).building_category == BuildingCategory1.TOWN_CENter)
            {
                throw new Exception("adding town_center is forbidden");
            }
            // The id is taken after the increment. With the default of 1, successive calls yield
            // 2, 3 and so on; if a caller first sets MaxBuildingId to 10, the next building gets
            // 11.
            this.MaxBuildingId++;
            this.buildings.Add(new PersonBuilding(this.MaxBuildingId, building_m_id, x, y, level_value, build_time, remove_time, raise_level_time, storage_time, received_civ_exp_level, received_civ_exp_time, civilization_m_id, civilization_m_id));
        }

        /// <summary>
        /// Stored as raw data and turned into a PersonHero only when Create runs.
        /// </summary>
        public void AddHero(HeroInstanceData data)
        {
            this.Heroes.Add(data);
        }

        /// <summary>
        /// Pairs heroIds[i] with soldierTypeIds[i] at position i, so soldierTypeIds must be at
        /// least as long as heroIds. For example, a third deck gets id 3 and index 2. The favorite
        /// flag is fixed when the deck is added, so later changes to FavoriteIndex do not alter
        /// flags already set.
        /// </summary>
        public void AddDeck(string name, int[] heroIds, int[] soldierTypeIds)
        {
            List<PersonBattleDeckDetail> list = new List<PersonBattleDeckDetail>();
            for (int i = 0; i < heroIds.Length; i++)
            {
                list.Add(new PersonBattleDeckDetail(heroIds[i], soldierTypeIds[i], i));
            }
            // The name passes through string.Format with no arguments, so braces in it are parsed
            // as format syntax: "{{" becomes "{" and an unmatched brace throws FormatException.
            this.Decks.Add(new PersonBattleDeck(this.Decks.Count + 1, string.Format(name), this.Decks.Count, this.Decks.Count == this.FavoriteIndex, list));
        }

        public List<PersonCivilization> PlayerCivilizationData { get; set; }

        public int PlayerLevel { get; set; }

        public ResourceSet Resource { get; set; }

        public int VirtualMoney { get; set; }

        public int ObtainedCivilizationPoint { get; set; }

        public int ConsumedCivilizationPoint { get; set; }

        public int ProofPoint { get; set; }

        public List<PersonUnlockedTechnology> UnlockedTechnologies { get; set; }

        public int MergeSuccessBonus { get; set; }

        public List<PersonSoldierProduce> ProducingSoldiers { get; private set; }

        public List<PersonSoldier> Soldiers { get; private set; }

        /// <summary>
        /// Builds a new list on each read, with the town center first and the added buildings after
        /// it in insertion order. Editing the returned list does not change the factory.
        /// </summary>
        private List<PersonBuilding> Buildings
        {
            get
            {
                List<PersonBuilding> list = new List<PersonBuilding> {
                    this.TownCenter
                };
                foreach (PersonBuilding building in this.buildings)
                {
                    list.Add(building);
                }
                return list;
            }
        }

        /// <summary>
        /// Changing this value shifts where AddNewBuilding continues numbering. The same value is
        /// sent in the interior as the maximum building id.
        /// </summary>
        public int MaxBuildingId { get; set; }

        public List<int> UnlockedBlocks { get; set; }

        public List<HeroInstanceData> Heroes { get; private set; }

        public List<PersonBattleDeck> Decks { get; private set; }

        /// <summary>
        /// The setter checks the incoming value against Decks.Count, so it throws unless the value is
        /// the index of a deck already added (always while Decks is empty).
        /// </summary>
        public int FavoriteIndex
        {
            get
            {
                return this.favoriteIndex;
            }
            set
            {
                if ((this.Decks.Count <= value) || (value < 0))
                {
                    throw new IndexOutOfRangeException();
                }
                this.favoriteIndex = value;
            }
        }

        public Dictionary<string, object> PersonData { get; private set; }

        public List<PersonItem> Items { get; set; }

        public List<PersonBuildingItem> BuildingItems { get; set; }

        public int GroundUnlockItem { get; set; }

        public List<PersonResourceBonus> ResourceBonuses { get; set; }

        public LoginBonusInitialInfo LoginBonusInfo { get; set; }

        public List<int> KnownHeroMIds { get; set; }

        public List<SpecialNews> SpecialNews { get; set; }

        public List<PersonAchievedObjective> PersonAchievedObjective { get; private set; }

        public List<PersonObjectiveStatistic> PersonObjectiveStatistic { get; private set; }

        public List<PersonAchievedLimitedObjective> PersonAchievedLimitedObjective { get; private set; }

        public List<PersonLimitedObjectiveStatistic> PersonLimitedObjectiveStatistic { get; private set; }

        public DeviceDataLinkState DataLink { get; private set; }

        public bool IsInJapan { get; private set; }
    }
}
