namespace DataModelImplements
{
    using DataModel;
    using System.Collections.Generic;

    /// <summary>
    /// The UI dictionary master: the English text for each key.
    /// </summary>
    public class UIDicMapping : IUIDicMapping
    {
        private readonly Dictionary<string, string> texts;

        public UIDicMapping(Dictionary<string, string> texts)
        {
            this.texts = texts;
        }

        public string Get(string key)
        {
            return this.texts[key];
        }
    }
}
