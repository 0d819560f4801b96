namespace DataModelImplements
{
    using DataModel;

    public class PlayerCivilization : IPlayerCivilization
    {
        private readonly PersonCivilizationState civilization;

        public PlayerCivilization(PersonCivilizationState civilization)
        {
            this.civilization = civilization;
        }
    }
}
