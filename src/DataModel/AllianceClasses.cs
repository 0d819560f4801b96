/*
 * Declares the alliance types that the login answer carries: a PrivateAlliance, a list of
 * AllianceMemberWithPersonInfo, and an AllianceJoinAppWithAllianceInfo that wraps an
 * OtherAlliance. Both alliance classes take an AllianceRank, an OtherPerson as leader, and the
 * play style and play motivation enums. A member entry wraps an OtherPerson together with a long
 * joined_at value.
 */
namespace DataModel
{
    using System.Collections.Generic;

    public class AllianceRank
    {
        public AllianceRank(long a1, int a2, int a3, int a4)
        {
        }
    }

    public class AllianceMemberWithPersonInfo
    {
        public AllianceMemberWithPersonInfo(OtherPerson person, int a2, int a3, int a4, int a5, int a6, int a7, int a8, string a9, long joined_at)
        {
        }
    }

    public class PrivateAlliance
    {
        public PrivateAlliance(long id, string name, int a3, int a4, OtherPerson leader, int a6, int a7, int a8, int a9, int a10, string a11, bool a12, string a13, List<int> a14, AllianceRank rank, int member_count, string a17, AlliancePlayStyle play_style, AlliancePlayMotivation play_motivation, string a20, bool a21)
        {
        }
    }

    public class OtherAlliance
    {
        public OtherAlliance(long id, string name, int a3, int a4, OtherPerson leader, int a6, int a7, int a8, string a9, bool a10, AllianceRank rank, int a12, AlliancePlayStyle play_style, AlliancePlayMotivation play_motivation, string a15, bool a16)
        {
        }
    }

    public class AllianceJoinAppWithAllianceInfo
    {
        public AllianceJoinAppWithAllianceInfo(OtherAlliance alliance, long a2)
        {
        }
    }
}
