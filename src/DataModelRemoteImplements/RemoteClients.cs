namespace DataModelRemoteImplements
{
    public class AccountServiceRemote
    {
    }

    public class DeckServiceRemote
    {
    }

    public class InteriorServiceRemote
    {
    }

    public class PlayerServiceRemote
    {
    }

    public class FriendServiceRemote
    {
    }

    public class ShopServiceRemote
    {
    }

    public class RewardServiceRemote
    {
    }

    public class AllianceServiceRemote
    {
    }

    public class FacebookApiRemote
    {
    }

    public class GooglePlusApiRemote
    {
    }

    public class TwitterApiRemote
    {
    }

    public class ApplePurchaseServiceRemote
    {
    }

    public class GooglePurchaseServiceRemote
    {
    }

    public class NewsServiceRemote
    {
    }

    public class BattleRobServiceRemote
    {
    }

    public class CampaignServiceRemote
    {
    }

    public class SecretBoxServiceRemote
    {
    }

    public class ObjectiveServiceRemote
    {
    }

    public class LoginBonusServiceRemote
    {
    }

    public class TireServiceRemote
    {
    }

    public class DataLinkServiceRemote
    {
    }

    public class ChronicleServiceRemote
    {
    }

    public class SyncBattleServiceRemote
    {
    }

    public class ChatServiceRemote
    {
    }

    public class RefundServiceRemote
    {
    }
}
