/*
 * Declares the account login answer and the person, bonus, news and chat types it carries.
 * AccountLoginResponse gathers the alliance types, the decks, heroes and items, the Interior with
 * buildings and possessions, and the player's PrivatePerson. Its get-only properties are set once
 * by its constructor. Nested values are stored by reference as given, so the answer shares every
 * list and object passed to it with the code that built them.
 */
namespace DataModel
{
    using DataModel.TroopsClasses;
    using System.Collections.Generic;

    public class AccountLoginResponse
    {
        /// <summary>
        /// Takes its values by position. Many neighbouring parameters share a type, such as the
        /// three destroyed counts as ints, or rob_req, is_in_japan and incomplete_battle_type in a
        /// row, so a misplaced argument can still compile.
        /// </summary>
        public AccountLoginResponse(List<AllianceLimitedCommodityCounter> alliance_limited_commodity_counter, PrivateAlliance alliance, List<AllianceMemberWithPersonInfo> alliance_member_list, AllianceJoinAppWithAllianceInfo my_join_application, List<PersonBattleDeck> decks, List<PersonHero> heroes, List<PersonItem> items, List<PersonLimitedCommodityCounter> limited_commodity_counter, List<PersonLimitedVirtualMoneyCounter> limited_virtual_money_counter, PrivatePerson person, string arg11, string arg12, AsyncOffensiveBattleCount async_offensive_battle_count, LoginBonusInitialInfo login_bonus_info, List<SpecialNews> special_news, int one_x_one_expand_object_destroyed_count, int two_x_two_expand_object_destroyed_count, int four_x_four_expand_object_destroyed_count, List<PersonAchievedObjective> achieved_objectives, List<PersonObjectiveStatistic> objective_statistic, List<PersonAchievedLimitedObjective> achieved_limited_objectives, List<PersonLimitedObjectiveStatistic> limited_objective_statistic, Interior interior, DeviceDataLinkState data_link, int rob_req, bool is_in_japan, int incomplete_battle_type, long incomplete_battle_id, bool is_user_review_notice, ArenaInfo arena_info, ChatConnectionInfo chat_connection_info)
        {
            // No argument is checked, so a missing part of the answer is stored as null and
            // readers of each property must allow for that.
            this.alliance_limited_commodity_counter = alliance_limited_commodity_counter;
            this.alliance = alliance;
            this.alliance_member_list = alliance_member_list;
            this.my_join_application = my_join_application;
            this.decks = decks;
            this.heroes = heroes;
            this.items = items;
            this.limited_commodity_counter = limited_commodity_counter;
            this.limited_virtual_money_counter = limited_virtual_money_counter;
            this.person = person;
            this.async_offensive_battle_count = async_offensive_battle_count;
            this.login_bonus_info = login_bonus_info;
            this.special_news = special_news;
            this.one_x_one_expand_object_destroyed_count = one_x_one_expand_object_destroyed_count;
            this.two_x_two_expand_object_destroyed_count = two_x_two_expand_object_destroyed_count;
            this.four_x_four_expand_object_destroyed_count = four_x_four_expand_object_destroyed_count;
            this.achieved_objectives = achieved_objectives;
            this.objective_statistic = objective_statistic;
            this.achieved_limited_objectives = achieved_limited_objectives;
            this.limited_objective_statistic = limited_objective_statistic;
            // The Interior is kept by reference, so the answer and any holder of that Interior see
            // the same lists.
            this.interior = interior;
            this.data_link = data_link;
            this.rob_req = rob_req;
            this.is_in_japan = is_in_japan;
            this.incomplete_battle_type = incomplete_battle_type;
            this.incomplete_battle_id = incomplete_battle_id;
            this.is_user_review_notice = is_user_review_notice;
            this.arena_info = arena_info;
            this.chat_connection_info = chat_connection_info;
        }

        public List<AllianceLimitedCommodityCounter> alliance_limited_commodity_counter { get; }
        public PrivateAlliance alliance { get; }
        public List<AllianceMemberWithPersonInfo> alliance_member_list { get; }
        public AllianceJoinAppWithAllianceInfo my_join_application { get; }
        public List<PersonBattleDeck> decks { get; }
        public List<PersonHero> heroes { get; }
        public List<PersonItem> items { get; }
        public List<PersonLimitedCommodityCounter> limited_commodity_counter { get; }
        public List<PersonLimitedVirtualMoneyCounter> limited_virtual_money_counter { get; }
        /// <summary>
        /// The player's own data is a PrivatePerson, while alliance leaders and members use
        /// OtherPerson.
        /// </summary>
        public PrivatePerson person { get; }
        public AsyncOffensiveBattleCount async_offensive_battle_count { get; }
        public LoginBonusInitialInfo login_bonus_info { get; }
        public List<SpecialNews> special_news { get; }
        public int one_x_one_expand_object_destroyed_count { get; }
        public int two_x_two_expand_object_destroyed_count { get; }
        public int four_x_four_expand_object_destroyed_count { get; }
        public List<PersonAchievedObjective> achieved_objectives { get; }
        public List<PersonObjectiveStatistic> objective_statistic { get; }
        public List<PersonAchievedLimitedObjective> achieved_limited_objectives { get; }
        public List<PersonLimitedObjectiveStatistic> limited_objective_statistic { get; }
        public Interior interior { get; }
        public DeviceDataLinkState data_link { get; }
        public int rob_req { get; }
        public bool is_in_japan { get; }
        public int incomplete_battle_type { get; }
        /// <summary>
        /// The battle id is a long, wider than the int ids elsewhere in this answer, so it must not
        /// be narrowed to int.
        /// </summary>
        public long incomplete_battle_id { get; }
        public bool is_user_review_notice { get; }
        public ArenaInfo arena_info { get; }
        public ChatConnectionInfo chat_connection_info { get; }
    }

    public class PrivatePerson
    {
        public PrivatePerson(int id, string name, int level, int a4, long a5, long a6, SnsType sns_type, int a8, int a9, LanguageCode language, List<int> a11, List<int> a12, int tier_m_id, int a14, int a15, TutorialProgress tutorial_progress, int a17, bool a18, string a19, string a20, long a21)
        {
            this.tier_m_id = tier_m_id;
            // tutorial_progress holds one of the two TutorialProgress members, INCOMPLETE or
            // COMPLETE_ALL_FOR_JP_ONLY.
            this.tutorial_progress = tutorial_progress;
        }

        public int tier_m_id { get; }
        public TutorialProgress tutorial_progress { get; }
    }

    public class OtherPerson
    {
        /// <summary>
        /// The alliance types take this type as a leader, and each member entry wraps one.
        /// </summary>
        public OtherPerson(int id, string name, int a3, int a4, int a5, int a6, int a7, long a8, SnsType sns_type, int a10, int a11, int a12)
        {
        }
    }

    public class AsyncOffensiveBattleCount
    {
        public AsyncOffensiveBattleCount(int a1, int a2)
        {
        }
    }

    public class ChatConnectionInfo
    {
        public ChatConnectionInfo(int a1, string a2, string a3)
        {
        }
    }

    public class DeviceDataLinkState
    {
        public DeviceDataLinkState(bool a1, bool a2, List<int> a3)
        {
        }
    }

    public class GameElement
    {
        public GameElement(GameElementType type, int a2, int amount)
        {
        }
    }

    public class LoginBonusInitialInfo
    {
        public LoginBonusInitialInfo(int a1, int? day_count, int a3, List<GameElement> rewards)
        {
            // day_count is an int?, so a null count stays distinct from zero and readers must test
            // HasValue before using its value.
            this.day_count = day_count;
        }

        public int? day_count { get; }
    }

    public class SpecialNews
    {
        public SpecialNews(int id, SpecialNewsLinkType link_type, string a3, string image_path, string a5, string a6, int a7, int a8, string description, string title)
        {
        }
    }

    public class ArenaInfo
    {
    }

    public class AllianceLimitedCommodityCounter
    {
    }

    public class PersonLimitedCommodityCounter
    {
    }

    public class PersonLimitedVirtualMoneyCounter
    {
    }

    public class PersonAchievedObjective
    {
    }

    public class PersonObjectiveStatistic
    {
    }

    public class PersonAchievedLimitedObjective
    {
    }

    public class PersonLimitedObjectiveStatistic
    {
    }
}
