/*
 * Holds four lists handed over at construction: achieved objectives, objective statistics,
 * achieved limited objectives and limited objective statistics. The lists are shared with the
 * caller rather than copied, so the caller's later changes to them show here.
 */
namespace DataModelImplements
{
    using DataModel;
    using System.Collections.Generic;

    public class ObjectiveService : IObjectiveService
    {
        private readonly List<PersonAchievedObjective> achievedObjectives;
        private readonly List<PersonObjectiveStatistic> objectiveStatistic;
        /// <summary>
        /// The limited-objective pair mirrors the regular pair above, one list of achievements and
        /// one of statistics.
        /// </summary>
        private readonly List<PersonAchievedLimitedObjective> achievedLimitedObjectives;
        private readonly List<PersonLimitedObjectiveStatistic> limitedObjectiveStatistic;

        public ObjectiveService(List<PersonAchievedObjective> achievedObjectives, List<PersonObjectiveStatistic> objectiveStatistic, List<PersonAchievedLimitedObjective> achievedLimitedObjectives, List<PersonLimitedObjectiveStatistic> limitedObjectiveStatistic)
        {
            this.achievedObjectives = achievedObjectives;
            this.objectiveStatistic = objectiveStatistic;
            this.achievedLimitedObjectives = achievedLimitedObjectives;
            this.limitedObjectiveStatistic = limitedObjectiveStatistic;
        }
    }
}
