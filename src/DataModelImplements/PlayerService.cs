/*
 * Keeps the player's record, civilization state, possessions and two flags, along with running
 * counts of wood, food, gold and stone. The counts start from the possession snapshot and fall by
 * the consumed amounts in each world-map response. Tier data is looked up in G.tierMRepos by the
 * player's tier id.
 */
namespace DataModelImplements
{
    using DataModel;

    public class PlayerService : IPlayerService
    {
        private readonly PrivatePerson person;
        private readonly PersonCivilizationState civilization;
        private readonly PersonPossession possession;
        private readonly bool isInJapan;
        private readonly bool isUserReviewNotice;

        public PlayerService(PrivatePerson person, PersonCivilizationState civilization, PersonPossession possession, bool isInJapan, bool isUserReviewNotice)
        {
            this.person = person;
            this.civilization = civilization;
            this.possession = possession;
            this.isInJapan = isInJapan;
            this.isUserReviewNotice = isUserReviewNotice;
            // The resource counts are copied once here; later subtractions change these
            // properties, not the possession object.
            this.Wood = possession.wood;
            this.Food = possession.food;
            this.Gold = possession.gold;
            this.Stone = possession.stone;
        }

        public int Wood { get; private set; }

        public int Food { get; private set; }

        public int Gold { get; private set; }

        public int Stone { get; private set; }

        public ITierInformation TierInformation { get { return this.Tier; } }

        public string TierLargeIconSpriteName { get { return this.Tier.LargeIconSpriteName; } }

        /// <summary>
        /// Searched again on every access rather than cached. TierInformation and
        /// TierLargeIconSpriteName both go through this lookup.
        /// </summary>
        private TierMaster Tier { get { return G.tierMRepos.Find(tier => tier.TierId == this.person.tier_m_id); } }

        /// <summary>
        /// Takes off the resources that a world-map refresh consumed.
        /// </summary>
        public void ApplyWorldMapResponse(WorldMapResponse response)
        {
            // Example: with Wood at 500 and Consumed.Wood at 120, Wood becomes 380.
            this.Wood -= response.Consumed.Wood;
            this.Food -= response.Consumed.Food;
            this.Gold -= response.Consumed.Gold;
            this.Stone -= response.Consumed.Stone;
        }
    }
}
