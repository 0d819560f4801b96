namespace DataModel
{
    using System.Collections.Generic;

    /// <summary>
    /// What the player chooses on the startup screens before the account is registered.
    /// </summary>
    public class PreDataModel
    {
        public string Name { get; private set; }

        public void SetName(string name)
        {
            this.Name = name;
        }

        /// <summary>
        /// The civilizations that a player can start with, in the master's order; the flag (true at
        /// both calls) means nothing here.
        /// </summary>
        public IList<ICivilization> GetInitCivilizationList(bool flag)
        {
            return new List<ICivilization>(new CivilizationDataFactory().Create());
        }
    }
}
