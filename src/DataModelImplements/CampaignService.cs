/*
 * Derives the campaign's level statuses, its newest open category and its event mode from
 * world-map answers and the campaign master in G.campaignMRepos. ApplyWorldMapResponse must run
 * before the other members give meaningful results. It rewrites each level's Status in master
 * order and sets the baseline for the category-opening effect. Queries walk the categories'
 * scenarios and levels again on every call, so they reflect the last applied answer.
 */
namespace DataModelImplements
{
    using DataModel;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Each level's status comes from the cleared levels of the last world-map answer: the first
    /// easy level is open, a harder level opens when the one below it is cleared, and the next
    /// scenario opens when this one's easy level is cleared.
    /// </summary>
    public class CampaignService : ICampaignService
    {
        /// <summary>
        /// Null until the first answer, and null again when an answer carries no event campaign;
        /// IsEventModeNow treats null as not in event mode.
        /// </summary>
        private TimedEvent eventCampaign;

        // The newest open category whose opening has been shown; the first answer counts as shown.
        private int? shownNewestIndex;

        public IList<ICampaignCategory> CampaignCategories { get { return G.campaignMRepos; } }

        public ICampaignScenario FocusCampaignScenario { get; private set; }

        public bool IsEventModeNow { get { return (this.eventCampaign != null) && this.eventCampaign.IsRunning; } }

        /// <summary>
        /// Looks only at each scenario's easy level, so scenarios with harder levels left uncleared
        /// still count as cleared.
        /// </summary>
        public bool HasClearedAllScenarios { get { return this.Scenarios.All(scenario => scenario.Easy.Status == CampaignLevelStatus.CLEARED); } }

        public bool HasDisplayedClearedAllScenarios { get; set; }

        public bool HasClearedAllScenarioLevels { get { return this.Scenarios.SelectMany(scenario => scenario.levels).All(level => level.Status == CampaignLevelStatus.CLEARED); } }

        public bool HasDisplayedClearedAllScenarioLevels { get; set; }

        private IEnumerable<CampaignScenario> Scenarios { get { return G.campaignMRepos.SelectMany(category => category.scenarios); } }

        /// <summary>
        /// Index of the last category whose IsOpen is true, or -1 when none is open.
        /// </summary>
        private int NewestIndex { get { return Array.FindLastIndex(G.campaignMRepos, category => category.IsOpen); } }

        public bool IsShowOpenEffectCampaignCategory()
        {
            // While shownNewestIndex is still null the lifted comparison is false, so no effect
            // shows before the first answer. Example: with 2 recorded and 3 now the newest, this
            // returns true until OpenEffectCampaignCategory records 3.
            return this.NewestIndex > this.shownNewestIndex;
        }

        public void OpenEffectCampaignCategory()
        {
            this.shownNewestIndex = this.NewestIndex;
        }

        public ICampaignCategory GetNewestCategory()
        {
            // Throws when no category is open, since NewestIndex is then -1.
            return G.campaignMRepos[this.NewestIndex];
        }

        public ICampaignCategory GetBeforeCategoryFromNewest(int count)
        {
            // With newest index 3 and count 2, this returns the category at index 1. The index
            // must stay at or above zero.
            return G.campaignMRepos[this.NewestIndex - count];
        }

        public void SetFocusNewestCampaignScenario()
        {
            // Picks the last scenario in master order whose easy level is not LOCKED. Last throws
            // when no scenario qualifies.
            this.FocusCampaignScenario = this.Scenarios.Last(scenario => scenario.Easy.Status != CampaignLevelStatus.LOCKED);
        }

        public IList<ICampaignWorldMapInfo> GetCampaignWorldMapInfoForSplice(WorldMapGraphicType graphicType)
        {
            // Builds a new array on each call, keeping scenario order and filtering by graphic
            // type.
            return this.Scenarios.Select(scenario => scenario.worldMapInfo).Where(info => info.GraphicType == graphicType).ToArray();
        }

        public void ApplyWorldMapResponse(WorldMapResponse response)
        {
            this.eventCampaign = response.EventCampaign;
            // Starts true so that the very first level of the first scenario is open even when
            // nothing is cleared.
            bool isOpen = true;
            foreach (CampaignScenario scenario in this.Scenarios)
            {
                foreach (CampaignLevel level in scenario.levels)
                {
                    // A cleared id always wins, even when the level before it is not cleared.
                    level.Status = response.ClearedLevels.Contains(level.CampaignLevelID) ? CampaignLevelStatus.CLEARED : (isOpen ? CampaignLevelStatus.OPEN : CampaignLevelStatus.LOCKED);
                    // Only a cleared level opens the next level in the same scenario. Example:
                    // three levels with only the first cleared give CLEARED, OPEN, LOCKED.
                    isOpen = level.Status == CampaignLevelStatus.CLEARED;
                }
                // Resets the chain for each scenario: the next scenario's first level opens only
                // if this scenario's easy level is cleared, whatever the status of its harder
                // levels.
                isOpen = scenario.Easy.Status == CampaignLevelStatus.CLEARED;
            }
            // Sets the baseline only on the first answer, so categories already open then show no
            // opening effect. Later answers keep the recorded value.
            this.shownNewestIndex = this.shownNewestIndex ?? this.NewestIndex;
        }
    }
}
