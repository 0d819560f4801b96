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
        }
    }
}
