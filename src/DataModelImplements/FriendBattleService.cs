/*
 * Implements the friend battle service interface with no members of its own.
 */
namespace DataModelImplements
{
    using DataModel;

    public class FriendBattleService : IFriendBattleService
    {
    }
}
