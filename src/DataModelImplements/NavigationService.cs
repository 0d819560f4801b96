/*
 * Implements the navigation service interface with no members of its own.
 */
namespace DataModelImplements
{
    using DataModel;

    public class NavigationService : INavigationService
    {
    }
}
