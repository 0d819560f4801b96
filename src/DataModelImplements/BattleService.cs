namespace DataModelImplements
{
    using DataModel;

    public class BattleService : IBattleService
    {
        private readonly AsyncOffensiveBattleCount asyncOffensiveBattleCount;
        private readonly int incompleteBattleType;
        private readonly long incompleteBattleId;

        public BattleService()
        {
        }

        public BattleService(AsyncOffensiveBattleCount asyncOffensiveBattleCount, int incompleteBattleType, long incompleteBattleId)
        {
            this.asyncOffensiveBattleCount = asyncOffensiveBattleCount;
            this.incompleteBattleType = incompleteBattleType;
            this.incompleteBattleId = incompleteBattleId;
        }
    }
}
