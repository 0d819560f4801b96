/*
 * Implements the miscellaneous services interface with no members of its own.
 */
namespace DataModelImplements
{
    using DataModel;

    public class MiscServices : IMiscServices
    {
    }
}
