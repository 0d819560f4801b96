/*
 * Enumerations shared by the world-map model. CampaignLevelStatus moves from LOCKED to OPEN to
 * CLEARED as the campaign service applies each world-map answer.
 */
namespace DataModel
{
    public enum BuildingCategory
    {
        COMMON
    }

    public enum ResourceType
    {
        FOOD,
        WOOD,
        STONE,
        GOLD
    }

    public enum CampaignDifficulty
    {
        easy,
        normal,
        hard
    }

    public enum CampaignLevelStatus
    {
        LOCKED,
        OPEN,
        CLEARED
    }

    public enum DominanceEventStatus
    {
        ANNOUNCE,
        OPEN,
        SUMMARY,
        RESULT,
        CLOSED
    }

    public enum WorldMapGraphicType
    {
        ground
    }

    public enum ResourceNotConsumeEventType
    {
        /// <summary>
        /// Sync matches GetResourceNotConsumeEvent(true), and every other value matches false.
        /// </summary>
        Sync,
        Async
    }
}
