/*
 * Implements the friend service interface with no members of its own.
 */
namespace DataModelImplements
{
    using DataModel;

    public class FriendService : IFriendService
    {
    }
}
