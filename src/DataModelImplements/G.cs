/*
 * Static fields form the registry the data model classes share: services, master repositories,
 * remote clients and a clock. Classes read these fields directly, as City does for Player and
 * TextService does for its naming rules. Reference fields start as null, and the only initializer
 * here is Clock. MasterDataLoader.Load assigns nine of the master fields, so code that reads one
 * before its assignment gets null.
 */
namespace DataModelImplements
{
    using DataModel;
    using DataModelRemoteImplements;
    using DataStorage;
    using Sisters;
    using System.Collections.Generic;

    /// <summary>
    /// Process-wide services, master repositories and remote clients.
    /// </summary>
    public static class G
    {
        public static ILogService logService;
        public static ICampaignService campaignService;
        public static IChronicleService chronicleService;
        public static ISyncBattleService syncBattleService;
        public static IArenaBattleService arenaBattleService;
        public static IFriendBattleService friendBattleService;
        public static IHelpService helpService;
        public static IAccountService accountService;
        public static IBattleService battleSrvc;
        public static ISecretBoxService secretBoxService;
        public static IOtherPlayerService otherPlayerService;
        public static ILevelUpService levelUpService;
        public static IOptionService optionService;
        public static IReviewRequest reviewRequest;
        public static IMiscServices miscServices;
        public static INotificationService notificationService;
        public static ISnsPostService snsPostService;
        public static ITireService tireServices;
        public static ITextService textService;
        public static IInquiryService inquiryService;
        public static ITutorialService tutorialService;
        public static IHeroTrimmingService heroTrimmingService;
        public static IDominanceService dominanceService;
        public static IRefundService refundService;
        public static CommandQueue commandQueue;
        /// <summary>
        /// City.Player returns this field on every read, so a replaced instance is seen at once.
        /// </summary>
        public static IPlayerService playerService;
        public static IPlayerCivilization playerCivilization;
        public static ITechnologyTree technologyTree;
        public static ICity city;
        public static IDeckService deckService;
        public static IItemService itemService;
        public static IShopService shopService;
        /// <summary>
        /// Declared as the concrete PersonDataService type rather than an interface.
        /// </summary>
        public static PersonDataService personDataService;
        public static IAllianceService allianceService;
        public static INewsService newsService;
        public static IDataLinkService dataLinkService;
        public static IFriendService friendService;
        public static IRewardService rewardService;
        public static INavigationService navigationService;
        public static IObjectiveService objectiveService;
        public static IPurchaseService purchaseService;
        public static ILoginBonusService loginBonusService;
        public static IBattleRobService battleRobService;
        public static IChatService chatService;
        /// <summary>
        /// UIDicMapping.Get indexes its dictionary directly, so an unknown key throws
        /// KeyNotFoundException.
        /// </summary>
        public static IUIDicMapping uiDicMapping;
        /// <summary>
        /// TextService.GetNamingStatus reads NAME_MIN_LENGTH from here. The value is loaded from
        /// constant.json.
        /// </summary>
        public static IConstantMasterRepository constant;
        public static IAssetBundleRepository assetbundleMRepos;
        public static IParameterMasterRepository parameter;
        public static IParameterOverrideMasterRepository parameterOverride;
        public static IMotionEventMasterRepository motionEventMRepos;
        public static IBuildingMasterRepository buildingMRepos;
        /// <summary>
        /// Kept as the raw deserialized list, with no repository class around it.
        /// </summary>
        public static IList<CivilizationMaster> civilizationMRepos;
        /// <summary>
        /// Each entry is tested as a case-insensitive substring of a trimmed name, and the first
        /// match is reported as the banned word.
        /// </summary>
        public static IList<string> ngWordMRepos;
        /// <summary>
        /// ChronicleService searches the scenarios of every category. TutorialService reads
        /// [0].scenarios[0], so it needs at least one category holding at least one scenario.
        /// </summary>
        public static CampaignCategory[] campaignMRepos;
        /// <summary>
        /// PlayerService searches this list by TierId on every tier access.
        /// </summary>
        public static List<TierMaster> tierMRepos;

        /// <summary>
        /// Defaults to SystemClock, which returns the current UTC time in Unix seconds. Unlike the
        /// fields, it is a settable property, so another clock can replace it.
        /// </summary>
        public static IClock Clock { get; set; } = new SystemClock();

        /// <summary>
        /// Of the remote client types, only BattleServiceRemote, DominanceServiceRemote and
        /// RefundServiceRemote send requests, each through GameServerClient.Request.
        /// </summary>
        public static AccountServiceRemote accountServiceRemote;
        public static DeckServiceRemote deckServiceRemote;
        public static InteriorServiceRemote interiorServiceRemote;
        public static PlayerServiceRemote playerServiceRemote;
        public static FriendServiceRemote friendServiceRemote;
        public static ShopServiceRemote shopServiceRemote;
        public static RewardServiceRemote rewardServiceRemote;
        public static AllianceServiceRemote allianceServiceRemote;
        public static FacebookApiRemote facebookApiRemote;
        public static GooglePlusApiRemote googlePlusApiRemote;
        public static TwitterApiRemote twitterApiRemote;
        public static ApplePurchaseServiceRemote applePurchaseServiceRemote;
        public static GooglePurchaseServiceRemote googlePurchaseServiceRemote;
        public static NewsServiceRemote newsServiceRemote;
        public static BattleServiceRemote battleServiceRemote;
        public static BattleRobServiceRemote battleRobServiceRemote;
        public static CampaignServiceRemote campaignServiceRemote;
        public static SecretBoxServiceRemote secretBoxServiceRemote;
        public static ObjectiveServiceRemote objectiveServiceRemote;
        public static LoginBonusServiceRemote loginBonusServiceRemote;
        public static TireServiceRemote tireServiceRemote;
        public static DataLinkServiceRemote dataLinkServiceRemote;
        public static ChronicleServiceRemote chronicleServiceRemote;
        /// <summary>
        /// DominanceService.RefreshDominanceData fetches the player's standing through this client.
        /// </summary>
        public static DominanceServiceRemote dominanceServiceRemote;
        public static SyncBattleServiceRemote syncBattleServiceRemote;
        public static ChatServiceRemote chatServiceRemote;
        /// <summary>
        /// RefundService.RequestRefundInfo hands its callback to this client as the success
        /// handler.
        /// </summary>
        public static RefundServiceRemote refundServiceRemote;
    }
}
