/*
 * Holds the player's person record, hero list, battle decks and merge success bonus as given at
 * construction. The hero and deck lists are shared with the caller rather than copied.
 */
namespace DataModelImplements
{
    using DataModel;
    using DataModel.TroopsClasses;
    using System.Collections.Generic;

    public class DeckService : IDeckService
    {
        private readonly PrivatePerson person;
        private readonly List<PersonHero> heroes;
        private readonly List<PersonBattleDeck> decks;
        private readonly int mergeSuccessBonus;

        public DeckService(PrivatePerson person, List<PersonHero> heroes, List<PersonBattleDeck> decks, int mergeSuccessBonus)
        {
            this.person = person;
            this.heroes = heroes;
            this.decks = decks;
            this.mergeSuccessBonus = mergeSuccessBonus;
        }
    }
}
