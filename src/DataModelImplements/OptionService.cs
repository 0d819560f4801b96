/*
 * Implements the option service interface with no members of its own.
 */
namespace DataModelImplements
{
    using DataModel;

    public class OptionService : IOptionService
    {
    }
}
