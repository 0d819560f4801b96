namespace DataStorage
{
    using System.Collections.Generic;

    /// <summary>
    /// Holds the player's setting data from the login response.
    /// </summary>
    public class PersonDataService
    {
        private readonly Dictionary<string, object> settingData;

        public PersonDataService(Dictionary<string, object> settingData)
        {
            this.settingData = settingData;
        }
    }
}
