/*
 * Implements the other-player service interface with no members of its own.
 */
namespace DataModelImplements
{
    using DataModel;

    public class OtherPlayerService : IOtherPlayerService
    {
    }
}
