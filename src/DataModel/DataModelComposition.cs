/*
 * Fills the static registry G with the data model's services and exposes them through
 * interface-typed properties. The parameterless constructor registers the services that need no
 * account data. ApplyAccountLoginResponse builds the services seeded from an AccountLoginResponse
 * and rebuilds several created earlier; the data-taking constructor runs both steps in that order.
 * All state lives in G, so every instance shares it: a second composition or a newly applied
 * response replaces the services for all callers. Each property reads G on every access and
 * returns whatever instance is current.
 */
namespace DataModel
{
    using DataModelImplements;
    using DataStorage;
    using Sisters;

    public class DataModelComposition
    {
        /// <summary>
        /// battleSrvc, dominanceService, syncBattleService, friendBattleService and
        /// arenaBattleService are also assigned in ApplyAccountLoginResponse. The instances created
        /// here are the ones callers see only until a response is applied.
        /// </summary>
        public DataModelComposition()
        {
            G.logService = new LogService();
            G.campaignService = new CampaignService();
            G.chronicleService = new ChronicleService();
            G.syncBattleService = new SyncBattleService();
            G.arenaBattleService = new ArenaBattleService();
            G.friendBattleService = new FriendBattleService();
            G.helpService = new HelpService();
            G.accountService = new AccountService();
            G.battleSrvc = new BattleService();
            G.secretBoxService = new SecretBoxService();
            G.otherPlayerService = new OtherPlayerService();
            G.levelUpService = new LevelUpService();
            G.optionService = new OptionService();
            G.reviewRequest = new ReviewRequest();
            G.miscServices = new MiscServices();
            G.notificationService = new NotificationService();
            G.snsPostService = new SnsPostService();
            G.tireServices = new TireService();
            G.textService = new TextService();
            G.inquiryService = new InquiryService();
            G.tutorialService = new TutorialService();
            G.heroTrimmingService = new HeroTrimmingService();
            G.dominanceService = new DominanceService();
            G.refundService = new RefundService();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the services that need no data exist
        /// before the login-dependent ones are built from the response.
        /// </summary>
        public DataModelComposition(AccountLoginResponse data) : this()
        {
            this.ApplyAccountLoginResponse(data);
        }

        /// <summary>
        /// May be called again with a newer response. Each call replaces every service it assigns
        /// with a fresh instance, and nothing held by the old instances carries over. Services
        /// assigned only by the constructor, such as logging, help and account, are left untouched.
        /// </summary>
        public void ApplyAccountLoginResponse(AccountLoginResponse data)
        {
            // The command queue is seeded from the interior's last_command_id before any other
            // service is built from the response.
            G.commandQueue = new Sisters.CommandQueue(data.interior.last_command_id);
            // The player and deck services both receive data.person. The deck service also takes
            // the merge success bonus from the interior's possession.
            G.playerService = new PlayerService(data.person, data.interior.civilization, data.interior.possession, data.is_in_japan, data.is_user_review_notice);
            G.playerCivilization = new PlayerCivilization(data.interior.civilization);
            G.technologyTree = new TechnologyTree(data.interior.unlocked_technologies);
            G.city = new City(data.interior.max_building_id, data.interior.buildings, data.interior.resource_bonuses, data.interior.soldiers, data.interior.producing_soldiers, data.one_x_one_expand_object_destroyed_count, data.two_x_two_expand_object_destroyed_count, data.four_x_four_expand_object_destroyed_count);
            G.deckService = new DeckService(data.person, data.heroes, data.decks, data.interior.possession.merge_success_bonus);
            G.itemService = new ItemService(data.items, data.interior.building_items);
            G.shopService = new ShopService(data.limited_commodity_counter, data.alliance_limited_commodity_counter, data.limited_virtual_money_counter);
            // Replaces the constructor's battle service with one that carries the async battle
            // count and the incomplete battle type and id from the response.
            G.battleSrvc = new BattleService(data.async_offensive_battle_count, data.incomplete_battle_type, data.incomplete_battle_id);
            G.personDataService = new PersonDataService(data.interior.setting_data);
            G.allianceService = new AllianceService(data.alliance, data.alliance_member_list, data.my_join_application);
            G.newsService = new NewsService(data.special_news);
            G.dataLinkService = new DataLinkService(data.data_link);
            // The friend, reward and navigation services take no response data, but they are still
            // recreated on every apply.
            G.friendService = new FriendService();
            G.rewardService = new RewardService();
            G.navigationService = new NavigationService();
            G.objectiveService = new ObjectiveService(data.achieved_objectives, data.objective_statistic, data.achieved_limited_objectives, data.limited_objective_statistic);
            G.purchaseService = new PurchaseService();
            G.loginBonusService = new LoginBonusService(data.login_bonus_info);
            G.battleRobService = new BattleRobService(data.rob_req);
            // These four are recreated without response data, which discards the instances made by
            // the constructor.
            G.dominanceService = new DominanceService();
            G.syncBattleService = new SyncBattleService();
            G.friendBattleService = new FriendBattleService();
            G.arenaBattleService = new ArenaBattleService();
            // Must follow the line above. Arena info is loaded into the instance just created;
            // loading it earlier would put it into an instance that is then replaced.
            G.arenaBattleService.InitArenaInfo(data.arena_info);
            G.chatService = new ChatService(data.chat_connection_info);
        }

        /// <summary>
        /// None of these properties creates or caches a service. Each returns G's current entry, so
        /// after ApplyAccountLoginResponse the same property yields the new instance.
        /// </summary>
        public ILogService LogService
        {
            get
            {
                return G.logService;
            }
        }

        public IPlayerService PlayerService
        {
            get
            {
                return G.playerService;
            }
        }

        public ICity City
        {
            get
            {
                return G.city;
            }
        }

        public IDeckService DeckService
        {
            get
            {
                return G.deckService;
            }
        }

        public IItemService ItemService
        {
            get
            {
                return G.itemService;
            }
        }

        public IShopService ShopService
        {
            get
            {
                return G.shopService;
            }
        }

        public IFriendService FriendService
        {
            get
            {
                return G.friendService;
            }
        }

        /// <summary>
        /// Returns battleSrvc, so the instance seen here depends on whether a response has been
        /// applied.
        /// </summary>
        public IBattleService BattleService
        {
            get
            {
                return G.battleSrvc;
            }
        }

        public IRewardService RewardService
        {
            get
            {
                return G.rewardService;
            }
        }

        public IAccountService AccountService
        {
            get
            {
                return G.accountService;
            }
        }

        public IAllianceService AllianceService
        {
            get
            {
                return G.allianceService;
            }
        }

        public INewsService NewsService
        {
            get
            {
                return G.newsService;
            }
        }

        public ICampaignService CampaignService
        {
            get
            {
                return G.campaignService;
            }
        }

        public ISyncBattleService SyncBattleService
        {
            get
            {
                return G.syncBattleService;
            }
        }

        public IArenaBattleService ArenaBattleService
        {
            get
            {
                return G.arenaBattleService;
            }
        }

        public IFriendBattleService FriendBattleService
        {
            get
            {
                return G.friendBattleService;
            }
        }

        public IHelpService HelpService
        {
            get
            {
                return G.helpService;
            }
        }

        public ISecretBoxService SecretBoxService
        {
            get
            {
                return G.secretBoxService;
            }
        }

        public IPurchaseService PurchaseService
        {
            get
            {
                return G.purchaseService;
            }
        }

        public IOtherPlayerService OtherPlayerService
        {
            get
            {
                return G.otherPlayerService;
            }
        }

        public IObjectiveService ObjectiveService
        {
            get
            {
                return G.objectiveService;
            }
        }

        public ILevelUpService LevelUpService
        {
            get
            {
                return G.levelUpService;
            }
        }

        public IOptionService OptionService
        {
            get
            {
                return G.optionService;
            }
        }

        public ILoginBonusService LoginBonusService
        {
            get
            {
                return G.loginBonusService;
            }
        }

        public ISnsPostService SnsPostService
        {
            get
            {
                return G.snsPostService;
            }
        }

        public IReviewRequest ReviewRequest
        {
            get
            {
                return G.reviewRequest;
            }
        }

        public IMiscServices MiscServices
        {
            get
            {
                return G.miscServices;
            }
        }

        public ITireService TireServices
        {
            get
            {
                return G.tireServices;
            }
        }

        public ITextService TextService
        {
            get
            {
                return G.textService;
            }
        }

        public IInquiryService InquiryService
        {
            get
            {
                return G.inquiryService;
            }
        }

        public ITutorialService TutorialService
        {
            get
            {
                return G.tutorialService;
            }
        }

        public IDataLinkService DataLinkService
        {
            get
            {
                return G.dataLinkService;
            }
        }

        /// <summary>
        /// Unlike its neighbours, this exposes the concrete PersonDataService type rather than an
        /// interface, so callers depend on that class directly.
        /// </summary>
        public PersonDataService PersonData
        {
            get
            {
                return G.personDataService;
            }
        }

        /// <summary>
        /// This and the repository properties below read G entries that this class does not assign;
        /// they return whatever G holds at the moment of reading.
        /// </summary>
        public IUIDicMapping UIDicMapping
        {
            get
            {
                return G.uiDicMapping;
            }
        }

        public IConstantMasterRepository Constant
        {
            get
            {
                return G.constant;
            }
        }

        public IAssetBundleRepository AssetBundle
        {
            get
            {
                return G.assetbundleMRepos;
            }
        }

        public IParameterMasterRepository Parameter
        {
            get
            {
                return G.parameter;
            }
        }

        public IParameterOverrideMasterRepository ParameterOverride
        {
            get
            {
                return G.parameterOverride;
            }
        }

        /// <summary>
        /// The explicit cast runs on every read. An object that does not implement IMotionService
        /// throws InvalidCastException, while null passes through as null.
        /// </summary>
        public IMotionService MotionEventService
        {
            get
            {
                return (IMotionService)G.motionEventMRepos;
            }
        }

        public IBattleRobService BattleRobService
        {
            get
            {
                return G.battleRobService;
            }
        }

        public IChronicleService ChronicleService
        {
            get
            {
                return G.chronicleService;
            }
        }

        public IHeroTrimmingService HeroTrimmingService
        {
            get
            {
                return G.heroTrimmingService;
            }
        }

        public IDominanceService DominanceService
        {
            get
            {
                return G.dominanceService;
            }
        }

        public IChatService ChatService
        {
            get
            {
                return G.chatService;
            }
        }

        public IRefundService RefundService
        {
            get
            {
                return G.refundService;
            }
        }
    }
}
