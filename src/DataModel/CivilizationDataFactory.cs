namespace DataModel
{
    using DataModelImplements;
    using System.Collections.Generic;

    /// <summary>
    /// Makes the player's civilization list: one entry per starting civilization in the master.
    /// </summary>
    public class CivilizationDataFactory
    {
        public List<PersonCivilization> Create()
        {
            List<PersonCivilization> list = new List<PersonCivilization>();
            foreach (CivilizationMaster master in G.civilizationMRepos)
            {
                list.Add(new PersonCivilization(master.civilization_m_id));
            }
            return list;
        }
    }
}
