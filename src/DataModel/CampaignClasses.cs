/*
 * Declares the read-only campaign interfaces and implements them over plain settable arrays. A
 * category holds scenarios, a scenario holds its world-map placement and three levels, and a level
 * holds its rewards. Each interface property hands out the stored array or object itself rather
 * than a copy, so changes to the arrays show through the interfaces. Level status is written onto
 * CampaignLevel from outside, and whether a category is open is read back from its first
 * scenario's easy level.
 */
namespace DataModel
{
    using DataModelImplements;
    using System.Collections.Generic;

    public interface ICampaignCategory
    {
        string CategorySubject { get; }
        string FogAssetBundle { get; }
        IList<ICampaignScenario> Scenarios { get; }
        bool IsOpen { get; }
    }

    public interface ICampaignScenario
    {
        int CampaignScenarioID { get; }
        string Subject { get; }
        string SubjectKey { get; }
        string Description { get; }
        string Map { get; }
        ICampaignWorldMapInfo WorldMapInfo { get; }
        ICampaignLevel Easy { get; }
        ICampaignLevel Normal { get; }
        ICampaignLevel Hard { get; }
        ICampaignLevel GetCampaignLevel(CampaignDifficulty difficulty);
    }

    public interface ICampaignLevel
    {
        int CampaignLevelID { get; }
        CampaignLevelStatus Status { get; }
        IList<ICampaignReward> Rewards { get; }
    }

    public interface ICampaignReward
    {
        GameElementType ElementType { get; }
        BuildingMaster Building { get; }
    }

    public interface ICampaignWorldMapInfo
    {
        WorldMapGraphicType GraphicType { get; }
        string AssetPath { get; }
        int X { get; }
        int Y { get; }
    }

    /// <summary>
    /// A row of the campaign master (campaign.json): a category of the world map and its scenarios
    /// in the order they open.
    /// </summary>
    public class CampaignCategory : ICampaignCategory
    {
        public string CategorySubject { get; set; }
        public string FogAssetBundle { get; set; }
        /// <summary>
        /// The lowercase properties hold the deserialized arrays; the capitalized interface
        /// properties below only view them.
        /// </summary>
        public CampaignScenario[] scenarios { get; set; }
        /// <summary>
        /// Returns the array itself as an IList through array covariance. Add or Remove on it
        /// throws NotSupportedException, and storing an element that is not a CampaignScenario
        /// throws ArrayTypeMismatchException.
        /// </summary>
        public IList<ICampaignScenario> Scenarios { get { return this.scenarios; } }
        /// <summary>
        /// The category counts as open when its first scenario's easy level is anything but LOCKED.
        /// It needs at least one scenario, because an empty or null array throws here.
        /// </summary>
        public bool IsOpen { get { return this.scenarios[0].Easy.Status != CampaignLevelStatus.LOCKED; } }
    }

    public class CampaignScenario : ICampaignScenario
    {
        public int CampaignScenarioID { get; set; }
        public string Subject { get; set; }
        public string SubjectKey { get; set; }
        public string Description { get; set; }
        public string Map { get; set; }
        public CampaignWorldMapInfo worldMapInfo { get; set; }
        public CampaignLevel[] levels { get; set; }
        public ICampaignWorldMapInfo WorldMapInfo { get { return this.worldMapInfo; } }
        /// <summary>
        /// Easy, Normal and Hard read slots 0, 1 and 2 of levels, so levels needs three entries in
        /// that order.
        /// </summary>
        public ICampaignLevel Easy { get { return this.levels[0]; } }
        public ICampaignLevel Normal { get { return this.levels[1]; } }
        public ICampaignLevel Hard { get { return this.levels[2]; } }

        public ICampaignLevel GetCampaignLevel(CampaignDifficulty difficulty)
        {
            // Indexes levels by the difficulty's numeric value, so each difficulty must equal the
            // slot of its level; a value past the end of the array throws
            // IndexOutOfRangeException.
            return this.levels[(int)difficulty];
        }
    }

    /// <summary>
    /// Status is set by CampaignService from the cleared levels of each world-map answer.
    /// </summary>
    public class CampaignLevel : ICampaignLevel
    {
        public int CampaignLevelID { get; set; }
        public CampaignLevelStatus Status { get; set; }
        public CampaignReward[] rewards { get; set; }
        /// <summary>
        /// Wraps rewards the same way Scenarios wraps scenarios, with the same fixed-size limits.
        /// </summary>
        public IList<ICampaignReward> Rewards { get { return this.rewards; } }
    }

    public class CampaignReward : ICampaignReward
    {
        public GameElementType ElementType { get; set; }
        public int BuildingMId { get; set; }
        /// <summary>
        /// Resolves the building class master by BuildingMId on every read, through the same
        /// repository that PersonBuilding uses; the result is not cached.
        /// </summary>
        public BuildingMaster Building { get { return G.buildingMRepos.GetBuildingClassMaster(this.BuildingMId); } }
    }

    public class CampaignWorldMapInfo : ICampaignWorldMapInfo
    {
        public WorldMapGraphicType GraphicType { get; set; }
        public string AssetPath { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
    }
}
