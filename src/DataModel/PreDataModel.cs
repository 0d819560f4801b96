namespace DataModel
{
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
    }
}
