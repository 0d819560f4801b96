namespace DataModel
{
    using System;
    using System.Collections.Generic;

    public interface ILogService
    {
    }

    public interface IPlayerService
    {
        int Wood { get; }
        int Food { get; }
        int Gold { get; }
        int Stone { get; }
        ITierInformation TierInformation { get; }
        string TierLargeIconSpriteName { get; }
        void ApplyWorldMapResponse(WorldMapResponse response);
    }

    public interface IPlayerCivilization
    {
        ICivilization CurrentCivilization { get; }
    }

    public interface ICivilization
    {
        int CivilizationID { get; }
    }

    public interface ITierInformation
    {
        string CurrentClassName { get; }
    }

    public interface IBuilding
    {
        BuildingCategory BuildingCategory { get; }
        int BuildingClassId { get; }
        int CivilizationAge { get; }
        int CivilizationId { get; }
    }

    public interface ITechnologyTree
    {
    }

    public interface ICity
    {
        IPlayerService Player { get; }
        IPlayerCivilization PlayerCivilization { get; }
        int[] GetBuildingIds();
        IBuilding GetBuilding(int buildingId);
    }

    public interface IDeckService
    {
    }

    public interface IItemService
    {
    }

    public interface IShopService
    {
    }

    public interface IFriendService
    {
    }

    public interface IBattleService
    {
        int Cost { get; }
        IList<Rival> Rivals { get; }
        bool CanAsyncBattle { get; }
        bool IsAsyncBattleTutorial { get; }
        bool IsClearAsyncBattleTutorialDisplay { get; }
        void ClearAsyncBattleTutorialDisplay();
        BattleExpBonusEvent GetBattleExpBonusEvent();
        ResourceNotConsumeEvent GetResourceNotConsumeEvent(bool isSync);
        void WorldMap(bool isRefresh, Action onSuccess, Action onError);
    }

    public interface IRewardService
    {
    }

    public interface IAccountService
    {
    }

    public interface IAllianceService
    {
    }

    public interface INewsService
    {
    }

    public interface ICampaignService
    {
        IList<ICampaignCategory> CampaignCategories { get; }
        ICampaignScenario FocusCampaignScenario { get; }
        bool IsEventModeNow { get; }
        bool HasClearedAllScenarios { get; }
        bool HasDisplayedClearedAllScenarios { get; set; }
        bool HasClearedAllScenarioLevels { get; }
        bool HasDisplayedClearedAllScenarioLevels { get; set; }
        bool IsShowOpenEffectCampaignCategory();
        void OpenEffectCampaignCategory();
        ICampaignCategory GetNewestCategory();
        ICampaignCategory GetBeforeCategoryFromNewest(int count);
        void SetFocusNewestCampaignScenario();
        IList<ICampaignWorldMapInfo> GetCampaignWorldMapInfoForSplice(WorldMapGraphicType graphicType);
        void ApplyWorldMapResponse(WorldMapResponse response);
    }

    public interface ISyncBattleService
    {
    }

    public interface IArenaBattleService
    {
        void InitArenaInfo(ArenaInfo arenaInfo);
    }

    public interface IFriendBattleService
    {
    }

    public interface IHelpService
    {
    }

    public interface ISecretBoxService
    {
    }

    public interface IPurchaseService
    {
    }

    public interface IOtherPlayerService
    {
    }

    public interface IObjectiveService
    {
    }

    public interface ILevelUpService
    {
    }

    public interface IOptionService
    {
    }

    public interface ILoginBonusService
    {
    }

    public interface ISnsPostService
    {
    }

    public interface IReviewRequest
    {
    }

    public interface IMiscServices
    {
    }

    public interface INotificationService
    {
    }

    public interface ITireService
    {
    }

    public interface ITextService
    {
        ITextStatusResult GetNamingStatus(string name);
    }

    public interface ITextStatusResult
    {
        string FinalText { get; }

        TextStatus Status { get; }

        string IncludedNgWord { get; }
    }

    public interface IInquiryService
    {
    }

    public interface ITutorialService
    {
        bool IsNotClearBattle { get; }
    }

    public interface IDataLinkService
    {
    }

    public interface INavigationService
    {
    }

    public interface IBattleRobService
    {
    }

    public interface IChronicleService
    {
        IChronicle Chronicle { get; }
        bool CanChronicleBattle { get; }
        ICampaignScenario UnlockingCampaignScenario { get; }
        void ApplyWorldMapResponse(WorldMapResponse response);
    }

    public interface IHeroTrimmingService
    {
    }

    public interface IDominanceService
    {
        IDominance Dominance { get; }
        IBaseDominanceData DominanceData { get; }
        bool CanJoinDominance { get; }
        bool IsOpen { get; }
        bool IsShowStartEffect { get; }
        void RefreshDominanceData(Action onComplete);
        void ApplyWorldMapResponse(WorldMapResponse response);
    }

    public interface IChatService
    {
    }

    public interface IRefundService
    {
    }

    public interface IUIDicMapping
    {
        string Get(string key);
    }

    public interface IConstantMasterRepository
    {
        int NAME_MIN_LENGTH { get; }
    }

    public interface IAssetBundleRepository
    {
    }

    public interface IParameterMasterRepository
    {
    }

    public interface IParameterOverrideMasterRepository
    {
    }

    public interface IMotionService
    {
    }

    public interface IMotionEventMasterRepository
    {
    }

    public interface IClock
    {
        long Now { get; }
    }
}
