/*
 * Holds the chronicle from the latest world-map response and finds the campaign scenario that
 * unlocks it. Chronicle battles are allowed once that scenario's easy level is cleared.
 */
namespace DataModelImplements
{
    using DataModel;
    using System.Linq;

    public class ChronicleService : IChronicleService
    {
        private Chronicle chronicle;

        public IChronicle Chronicle { get { return this.chronicle; } }

        /// <summary>
        /// Searches the scenarios of every campaign category; First throws when no scenario carries
        /// the chronicle's unlock ID.
        /// </summary>
        public ICampaignScenario UnlockingCampaignScenario { get { return G.campaignMRepos.SelectMany(category => category.scenarios).First(scenario => scenario.CampaignScenarioID == this.chronicle.UnlockScenarioId); } }

        public bool CanChronicleBattle { get { return this.UnlockingCampaignScenario.Easy.Status == CampaignLevelStatus.CLEARED; } }

        public void ApplyWorldMapResponse(WorldMapResponse response)
        {
            this.chronicle = response.Chronicle;
        }
    }
}
