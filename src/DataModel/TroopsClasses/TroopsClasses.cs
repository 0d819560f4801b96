/*
 * Read-only holders for troop data: battle decks with their per-slot details, the heroes a player
 * owns, and hero instances with level and experience. The constructors copy their arguments into
 * get-only properties with no checks and no derived values.
 */
namespace DataModel.TroopsClasses
{
    using System.Collections.Generic;

    public class PersonSoldier
    {
    }

    public class PersonSoldierProduce
    {
    }

    public class PersonBattleDeck
    {
        public PersonBattleDeck(long id, string name, int index, bool is_favorite, List<PersonBattleDeckDetail> details)
        {
            this.id = id;
            this.name = name;
            this.index = index;
            this.is_favorite = is_favorite;
            // The list is stored as passed, so later changes the caller makes to that list show
            // through this deck.
            this.details = details;
        }

        public long id { get; }
        public string name { get; }
        public int index { get; }
        public bool is_favorite { get; }
        public List<PersonBattleDeckDetail> details { get; }
    }

    public class PersonBattleDeckDetail
    {
        /// <summary>
        /// One slot of a deck: a hero id and a soldier type at a position index.
        /// </summary>
        public PersonBattleDeckDetail(long hero_id, int soldier_type_id, int index)
        {
            this.hero_id = hero_id;
            this.soldier_type_id = soldier_type_id;
            this.index = index;
        }

        public long hero_id { get; }
        public int soldier_type_id { get; }
        public int index { get; }
    }

    public class PersonHero
    {
        public PersonHero(long id, int exp, int level_cap_up_count, int level, int hero_m_id, long acquired_at)
        {
            this.id = id;
            this.hero_m_id = hero_m_id;
            this.acquired_at = acquired_at;
        }

        public long id { get; }
        public int hero_m_id { get; }
        public long acquired_at { get; }
    }

    /// <summary>
    /// A hero's level, experience and level-cap-up count, keyed by an int ID and its hero_m_id.
    /// </summary>
    public class HeroInstanceData
    {
        public HeroInstanceData(int id, int hero_m_id, int level, int exp, int levelCapUpCount)
        {
            this.ID = id;
            this.Hero_m_id = hero_m_id;
            this.Level = level;
            this.Exp = exp;
            this.LevelCapUpCount = levelCapUpCount;
        }

        public int ID { get; }
        public int Hero_m_id { get; }
        public int Level { get; }
        public int Exp { get; }
        public int LevelCapUpCount { get; }
    }
}
