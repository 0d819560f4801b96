namespace DataModel
{
    using DataModelImplements;
    using System.Collections.Generic;

    public interface IChronicle
    {
        bool IsClose { get; }
        bool IsDuringEvent { get; }
        string ButtonGrapchic { get; }
    }

    public interface IDominance
    {
        DominanceEventStatus EventStatus { get; }
        int EventEasyTutorialId { get; }
    }

    public interface IBaseDominanceData
    {
        int Rank { get; }
        int Point { get; }
    }

    /// <summary>
    /// An event of the game server, running from StartTime up to EndTime (Unix seconds).
    /// </summary>
    public class TimedEvent
    {
        public long StartTime { get; set; }
        public long EndTime { get; set; }
        public bool IsRunning { get { return (this.StartTime <= G.Clock.Now) && (G.Clock.Now < this.EndTime); } }
    }

    public class BattleExpBonusEvent : TimedEvent
    {
    }

    public class ResourceNotConsumeEvent : TimedEvent
    {
        public ResourceNotConsumeEventType EventType { get; set; }
    }

    /// <summary>
    /// Its button shows until CloseTime; its battles need the unlocking scenario's easy level cleared.
    /// </summary>
    public class Chronicle : TimedEvent, IChronicle
    {
        public long CloseTime { get; set; }
        public string ButtonGrapchic { get; set; }
        public int UnlockScenarioId { get; set; }
        public bool IsClose { get { return G.Clock.Now >= this.CloseTime; } }
        public bool IsDuringEvent { get { return this.IsRunning; } }
    }

    public class Dominance : IDominance
    {
        public DominanceEventStatus EventStatus { get; set; }
        public int EventEasyTutorialId { get; set; }
        public bool CanJoin { get; set; }
        public bool StartEffect { get; set; }
    }

    public class DominanceData : IBaseDominanceData
    {
        public int Rank { get; set; }
        public int Point { get; set; }
    }

    public class Rival
    {
        public string Name { get; set; }
        public bool IsTutorial { get; set; }
    }

    /// <summary>
    /// The game server's answer to the world-map request. Consumed is what a refresh took (zero
    /// otherwise); DominanceData comes only while the dominance event is open.
    /// </summary>
    public class WorldMapResponse
    {
        public List<Rival> Rivals { get; set; }
        public List<int> ClearedLevels { get; set; }
        public List<BattleExpBonusEvent> ExpBonusEvents { get; set; }
        public List<ResourceNotConsumeEvent> ResourceNotConsumeEvents { get; set; }
        public TimedEvent EventCampaign { get; set; }
        public Chronicle Chronicle { get; set; }
        public Dominance Dominance { get; set; }
        public DominanceData DominanceData { get; set; }
        public int Cost { get; set; }
        public ResourceSet Consumed { get; set; }
    }
}
