/*
 * Registers the remote service implementations in the static registry G, one field per remote,
 * covering account, interior, social-network APIs, store purchases, battles and chat. SetUp is
 * static and keeps no state of its own. Each call replaces every registered remote with a new
 * instance, so code holding an earlier reference keeps the old object.
 */
namespace DataModel
{
    using DataModelImplements;
    using DataModelRemoteImplements;

    public class DataModelRemoteLoader
    {
        /// <summary>
        /// Every constructor is called without arguments. Running SetUp twice leaves each G field
        /// pointing at the second set of instances.
        /// </summary>
        public static void SetUp()
        {
            G.accountServiceRemote = new DataModelRemoteImplements.AccountServiceRemote();
            G.deckServiceRemote = new DataModelRemoteImplements.DeckServiceRemote();
            G.interiorServiceRemote = new DataModelRemoteImplements.InteriorServiceRemote();
            G.playerServiceRemote = new DataModelRemoteImplements.PlayerServiceRemote();
            G.friendServiceRemote = new DataModelRemoteImplements.FriendServiceRemote();
            G.shopServiceRemote = new DataModelRemoteImplements.ShopServiceRemote();
            G.rewardServiceRemote = new DataModelRemoteImplements.RewardServiceRemote();
            G.allianceServiceRemote = new DataModelRemoteImplements.AllianceServiceRemote();
            // The social-network and store-purchase remotes are registered in the same pass as the
            // game-service remotes, so all of them become available together once SetUp returns.
            G.facebookApiRemote = new DataModelRemoteImplements.FacebookApiRemote();
            G.googlePlusApiRemote = new DataModelRemoteImplements.GooglePlusApiRemote();
            G.twitterApiRemote = new DataModelRemoteImplements.TwitterApiRemote();
            G.applePurchaseServiceRemote = new DataModelRemoteImplements.ApplePurchaseServiceRemote();
            G.googlePurchaseServiceRemote = new DataModelRemoteImplements.GooglePurchaseServiceRemote();
            G.newsServiceRemote = new DataModelRemoteImplements.NewsServiceRemote();
            G.battleServiceRemote = new DataModelRemoteImplements.BattleServiceRemote();
            G.battleRobServiceRemote = new DataModelRemoteImplements.BattleRobServiceRemote();
            G.campaignServiceRemote = new DataModelRemoteImplements.CampaignServiceRemote();
            G.secretBoxServiceRemote = new DataModelRemoteImplements.SecretBoxServiceRemote();
            G.objectiveServiceRemote = new DataModelRemoteImplements.ObjectiveServiceRemote();
            G.loginBonusServiceRemote = new DataModelRemoteImplements.LoginBonusServiceRemote();
            G.tireServiceRemote = new DataModelRemoteImplements.TireServiceRemote();
            G.dataLinkServiceRemote = new DataModelRemoteImplements.DataLinkServiceRemote();
            G.chronicleServiceRemote = new DataModelRemoteImplements.ChronicleServiceRemote();
            G.dominanceServiceRemote = new DataModelRemoteImplements.DominanceServiceRemote();
            G.syncBattleServiceRemote = new DataModelRemoteImplements.SyncBattleServiceRemote();
            G.chatServiceRemote = new DataModelRemoteImplements.ChatServiceRemote();
            G.refundServiceRemote = new DataModelRemoteImplements.RefundServiceRemote();
        }
    }
}
