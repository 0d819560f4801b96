/*
 * Skill effect kinds and the stats a skill changes; effect names go into prefab paths and sound
 * events, so renaming one changes those strings.
 */
namespace DataModel
{
    public enum SkillEffectType
    {
        status_up,
        scout,
        down_monitoring,
        br_status_up,
        regenerating,
        surrender_soldier,
    }

    public enum SkillStateChangeTarget
    {
        defence,
        move_speed,
        attack_power,
        hp,
    }
}
