/*
 * Implements the hero trimming service interface with no members of its own.
 */
namespace DataModelImplements
{
    using DataModel;

    public class HeroTrimmingService : IHeroTrimmingService
    {
    }
}
