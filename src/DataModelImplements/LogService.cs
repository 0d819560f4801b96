/*
 * Implements the log service interface with no members of its own.
 */
namespace DataModelImplements
{
    using DataModel;

    public class LogService : ILogService
    {
    }
}
