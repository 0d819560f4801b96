/*
 * Reports whether the easy level of the first campaign scenario is still uncleared.
 */
namespace DataModelImplements
{
    using DataModel;

    public class TutorialService : ITutorialService
    {
        public bool IsNotClearBattle { get { return G.campaignMRepos[0].scenarios[0].Easy.Status != CampaignLevelStatus.CLEARED; } }
    }
}
