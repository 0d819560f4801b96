/*
 * Keeps the list of the player's unlocked technologies as passed in, shared with the caller.
 */
namespace DataModelImplements
{
    using DataModel;
    using System.Collections.Generic;

    public class TechnologyTree : ITechnologyTree
    {
        private readonly List<PersonUnlockedTechnology> unlockedTechnologies;

        public TechnologyTree(List<PersonUnlockedTechnology> unlockedTechnologies)
        {
            this.unlockedTechnologies = unlockedTechnologies;
        }
    }
}
