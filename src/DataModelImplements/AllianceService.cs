/*
 * Holds the player's alliance, its members with their person data, and the player's own join
 * application. All three are fixed at construction in read-only fields.
 */
namespace DataModelImplements
{
    using DataModel;
    using System.Collections.Generic;

    public class AllianceService : IAllianceService
    {
        private readonly PrivateAlliance alliance;
        private readonly List<AllianceMemberWithPersonInfo> allianceMemberList;
        private readonly AllianceJoinAppWithAllianceInfo myJoinApplication;

        public AllianceService(PrivateAlliance alliance, List<AllianceMemberWithPersonInfo> allianceMemberList, AllianceJoinAppWithAllianceInfo myJoinApplication)
        {
            this.alliance = alliance;
            // The list is stored as passed, so later changes the caller makes to it show here.
            this.allianceMemberList = allianceMemberList;
            this.myJoinApplication = myJoinApplication;
        }
    }
}
