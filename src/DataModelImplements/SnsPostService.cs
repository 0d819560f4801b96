/*
 * Implements the social post service interface with no members of its own.
 */
namespace DataModelImplements
{
    using DataModel;

    public class SnsPostService : ISnsPostService
    {
    }
}
