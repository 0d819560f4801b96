namespace DataModelImplements
{
    using DataModel;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Keeps the rivals, the refresh cost and the battle events of the last world-map answer. Async
    /// battle is open while the server offers rivals, and in its tutorial while one of them is the
    /// tutorial rival.
    /// </summary>
    public class BattleService : IBattleService
    {
        private readonly AsyncOffensiveBattleCount asyncOffensiveBattleCount;
        private readonly int incompleteBattleType;
        private readonly long incompleteBattleId;
        private List<Rival> rivals;
        private List<BattleExpBonusEvent> expBonusEvents;
        private List<ResourceNotConsumeEvent> resourceNotConsumeEvents;

        public BattleService()
        {
        }

        public BattleService(AsyncOffensiveBattleCount asyncOffensiveBattleCount, int incompleteBattleType, long incompleteBattleId)
        {
            this.asyncOffensiveBattleCount = asyncOffensiveBattleCount;
            this.incompleteBattleType = incompleteBattleType;
            this.incompleteBattleId = incompleteBattleId;
        }

        public int Cost { get; private set; }

        public IList<Rival> Rivals { get { return this.rivals; } }

        public bool CanAsyncBattle { get { return this.rivals.Count > 0; } }

        public bool IsAsyncBattleTutorial { get { return this.rivals.Exists(rival => rival.IsTutorial); } }

        public bool IsClearAsyncBattleTutorialDisplay { get; private set; }

        public void ClearAsyncBattleTutorialDisplay()
        {
            this.IsClearAsyncBattleTutorialDisplay = true;
        }

        public BattleExpBonusEvent GetBattleExpBonusEvent()
        {
            return this.expBonusEvents.Find(expBonusEvent => expBonusEvent.IsRunning);
        }

        /// <summary>
        /// The running event for sync battles, or with isSync false for the other battles.
        /// </summary>
        public ResourceNotConsumeEvent GetResourceNotConsumeEvent(bool isSync)
        {
            return this.resourceNotConsumeEvents.Find(notConsumeEvent => notConsumeEvent.IsRunning && ((notConsumeEvent.EventType == ResourceNotConsumeEventType.Sync) == isSync));
        }

        /// <summary>
        /// Hands the game server's answer to every service that shows a part of it, then runs
        /// onSuccess; a refresh asks for new rivals at the cost.
        /// </summary>
        public void WorldMap(bool isRefresh, Action onSuccess, Action onError)
        {
            G.battleServiceRemote.WorldMap(isRefresh, response =>
            {
                this.rivals = response.Rivals;
                this.expBonusEvents = response.ExpBonusEvents;
                this.resourceNotConsumeEvents = response.ResourceNotConsumeEvents;
                this.Cost = response.Cost;
                G.playerService.ApplyWorldMapResponse(response);
                G.campaignService.ApplyWorldMapResponse(response);
                G.chronicleService.ApplyWorldMapResponse(response);
                G.dominanceService.ApplyWorldMapResponse(response);
                onSuccess();
            }, onError);
        }
    }
}
