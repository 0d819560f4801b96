/*
 * Stores the arena information given to InitArenaInfo, and each call replaces any earlier value.
 */
namespace DataModelImplements
{
    using DataModel;

    public class ArenaBattleService : IArenaBattleService
    {
        private ArenaInfo arenaInfo;

        public void InitArenaInfo(ArenaInfo arenaInfo)
        {
            this.arenaInfo = arenaInfo;
        }
    }
}
