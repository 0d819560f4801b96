/*
 * Declares the small data-model enums. GameElementType is what a campaign reward's ElementType
 * holds. SnsType, LanguageCode and TutorialProgress are arguments of the person types in the login
 * answer. The alliance play style and motivation enums go to the alliance constructors.
 */
namespace DataModel
{
    public enum SnsType
    {
        no_sns
    }

    public enum LanguageCode
    {
        JA
    }

    public enum TutorialProgress
    {
        INCOMPLETE,
        COMPLETE_ALL_FOR_JP_ONLY
    }

    public enum GameElementType
    {
        food,
        building,
        common,
        commander,
        egg,
        hero,
        item,
        reinforcements,
        technology
    }

    public enum SpecialNewsLinkType
    {
        shop_gem
    }

    public enum AlliancePlayStyle
    {
        casual
    }

    public enum AlliancePlayMotivation
    {
        casual_play
    }

    public enum BuildingCategory1
    {
        TOWN_CENter,
        HOUSE
    }

    public enum TextStatus
    {
        OK,
        SHORT,
        NGWORD
    }
}
