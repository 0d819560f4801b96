/*
 * Implements the tire service interface with no members of its own.
 */
namespace DataModelImplements
{
    using DataModel;

    public class TireService : ITireService
    {
    }
}
