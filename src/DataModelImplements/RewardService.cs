/*
 * Implements the reward service interface with no members of its own.
 */
namespace DataModelImplements
{
    using DataModel;

    public class RewardService : IRewardService
    {
    }
}
