/*
 * Implements the level-up service interface with no members of its own.
 */
namespace DataModelImplements
{
    using DataModel;

    public class LevelUpService : ILevelUpService
    {
    }
}
