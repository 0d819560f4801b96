/*
 * Implements the help service interface with no members of its own.
 */
namespace DataModelImplements
{
    using DataModel;

    public class HelpService : IHelpService
    {
    }
}
