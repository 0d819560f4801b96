namespace DataModel
{
    using System;

    public interface ILogService
    {
    }

    public interface IPlayerService
    {
    }

    public interface IPlayerCivilization
    {
    }

    public interface ICivilization
    {
        ICivilizationMaster CivilizationMaster { get; }
    }

    public interface ITechnologyTree
    {
    }

    public interface ICity
    {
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
    }

    public interface IHeroTrimmingService
    {
    }

    public interface IDominanceService
    {
    }

    public interface IChatService
    {
    }

    public interface IRefundService
    {
        void RequestRefundInfo(Action<IRefundInfo> onComplete);
    }

    public interface IUIDicMapping
    {
        string Get(string key);
    }

    public interface IConstantMasterRepository
    {
        int NAME_MIN_LENGTH { get; }
        float CIVILIZATION_DISPLAY_TIME { get; }
    }

    public interface IAssetBundleRepository
    {
        long GetSize(string assetBundleName);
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
