/*
 * Keeps one integer given at construction in a read-only field and exposes nothing else.
 */
namespace DataModelImplements
{
    using DataModel;

    public class BattleRobService : IBattleRobService
    {
        private readonly int robReq;

        public BattleRobService(int robReq)
        {
            this.robReq = robReq;
        }
    }
}
