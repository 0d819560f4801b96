/*
 * Tracks the dominance event and the player's standing. A world-map response can replace both, and
 * a server refresh can replace the standing. The join, open and start-effect flags treat a missing
 * event as false.
 */
namespace DataModelImplements
{
    using DataModel;
    using System;

    public class DominanceService : IDominanceService
    {
        private Dominance dominance;

        public IDominance Dominance { get { return this.dominance; } }

        public IBaseDominanceData DominanceData { get; private set; }

        /// <summary>
        /// The null check comes first, so no event means not joinable, and IsShowStartEffect
        /// inherits that guard.
        /// </summary>
        public bool CanJoinDominance { get { return (this.dominance != null) && this.dominance.CanJoin; } }

        public bool IsOpen { get { return (this.dominance != null) && (this.dominance.EventStatus == DominanceEventStatus.OPEN); } }

        public bool IsShowStartEffect { get { return this.CanJoinDominance && this.dominance.StartEffect; } }

        /// <summary>
        /// Fetches the player's dominance standing; onComplete runs when the server has answered.
        /// </summary>
        public void RefreshDominanceData(Action onComplete)
        {
            // onComplete is also passed as the error callback, so it runs after either outcome. On
            // error, DominanceData keeps its previous value.
            G.dominanceServiceRemote.GetDominanceData(data =>
            {
                this.DominanceData = data;
                onComplete();
            }, onComplete);
        }

        public void ApplyWorldMapResponse(WorldMapResponse response)
        {
            this.dominance = response.Dominance;
            this.DominanceData = response.DominanceData;
        }
    }
}
