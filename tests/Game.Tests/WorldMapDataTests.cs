/*
 * Tests how a world map answer from the test server fills the battle, campaign, chronicle and
 * dominance services. The constructor boots the game, swaps in a clock it controls and replaces
 * the server state with the JSON below. Each test then requests the world map and reads the
 * services. Statuses renders every campaign level's status as one letter, in category, scenario
 * and level order, so opening rules can be compared as strings.
 */
using System.Linq;
using System.Text.Json.Nodes;
using DataModel;
using DataModelImplements;
using Xunit;

public class WorldMapDataTests
{
    /// <summary>
    /// The JSON is written with single quotes, which the constructor turns into double quotes
    /// before parsing. The event periods run from 100 to 200, and the chronicle closes at 300.
    /// </summary>
    private const string State = "{'worldMap': {'rivals': [{'name': 'a'}, {'name': 'b'}, {'name': 'c'}, {'name': 'd'}], 'cleared_levels': [101, 102], 'cost': 300,"
        + " 'exp_bonus_events': [{'start_time': 100, 'end_time': 200}], 'resource_not_consume_events': [{'start_time': 100, 'end_time': 200, 'event_type': 'Async'}],"
        + " 'event_campaign': {'start_time': 100, 'end_time': 200}, 'chronicle': {'start_time': 100, 'end_time': 200, 'close_time': 300, 'unlock_scenario_id': 2}},"
        + " 'dominance': {'event_status': 'OPEN', 'can_join': true, 'start_effect': true, 'point': 70}}";

    /// <summary>
    /// 150 lies inside every event period in the state.
    /// </summary>
    private readonly TestGame.FixedClock clock = new TestGame.FixedClock { Now = 150 };
    private readonly DataModelComposition d;

    public WorldMapDataTests()
    {
        TestGame.Boot();
        // Boot installs the system clock, so the fixed clock has to be set after it.
        G.Clock = this.clock;
        GameServer.State = JsonNode.Parse(State.Replace('\'', '"')).AsObject();
        this.d = Model.Instance.D;
    }

    private (bool, bool) Request(bool isRefresh)
    {
        bool success = false, error = false;
        this.d.BattleService.WorldMap(isRefresh, () => success = true, () => error = true);
        // The flags are read right after the call, so the test relies on WorldMap running its
        // callbacks before it returns.
        return (success, error);
    }

    private string Statuses(params int[] cleared)
    {
        GameServer.State["worldMap"]["cleared_levels"] = new JsonArray(cleared.Select(id => (JsonNode)id).ToArray());
        this.Request(false);
        // One character per level, the first letter of its status name; with three scenarios of
        // three levels the string is nine characters long.
        return string.Concat(G.campaignMRepos.SelectMany(category => category.scenarios).SelectMany(scenario => scenario.levels).Select(level => level.Status.ToString()[0]));
    }

    [Fact]
    public void WorldMapAnswerFillsTheServices()
    {
        Assert.Equal((true, false), this.Request(false));
        // The answer lists four rivals, but only the first three are kept.
        Assert.Equal(new[] { "a", "b", "c" }, this.d.BattleService.Rivals.Select(rival => rival.Name));
        Assert.True(this.d.BattleService.CanAsyncBattle);
        Assert.False(this.d.BattleService.IsAsyncBattleTutorial);
        Assert.Equal(300, this.d.BattleService.Cost);
        Assert.Equal(CampaignLevelStatus.OPEN, G.campaignMRepos[0].scenarios[0].Hard.Status);
        Assert.Equal(ResourceNotConsumeEventType.Async, this.d.BattleService.GetResourceNotConsumeEvent(false).EventType);
        // The Async event is returned when the argument is false and not when it is true.
        Assert.Null(this.d.BattleService.GetResourceNotConsumeEvent(true));
        Assert.True(this.d.CampaignService.IsEventModeNow);
        Assert.False(this.d.ChronicleService.CanChronicleBattle);
        Assert.True(this.d.DominanceService.IsOpen && this.d.DominanceService.IsShowStartEffect);
        Assert.Equal(70, this.d.DominanceService.DominanceData.Point);
        Assert.Equal(10000, this.d.City.Player.Wood);
    }

    [Fact]
    public void LevelsOpenOneAfterAnother()
    {
        Assert.Equal("OLLLLLLLL", this.Statuses());
        Assert.True(this.d.TutorialService.IsNotClearBattle);
        // Clearing 101 opens the next level of its scenario (second letter) and the first level of
        // the next scenario (fourth letter).
        Assert.Equal("COLOLLLLL", this.Statuses(101));
        Assert.Equal("CCOOLLLLL", this.Statuses(101, 102));
        Assert.Equal("COLCOLOLL", this.Statuses(101, 201));
        // Clearing 201 makes chronicle battles possible and makes the second category the newest;
        // the focused scenario then moves to scenario 3.
        Assert.True(this.d.ChronicleService.CanChronicleBattle);
        Assert.Same(G.campaignMRepos[1], this.d.CampaignService.GetNewestCategory());
        this.d.CampaignService.SetFocusNewestCampaignScenario();
        Assert.Equal(3, this.d.CampaignService.FocusCampaignScenario.CampaignScenarioID);
        Assert.False(this.d.CampaignService.HasClearedAllScenarios);
        // Clearing the first level of every scenario counts as all scenarios cleared. All levels
        // count as cleared only when all nine are.
        Assert.Equal("COLCOLCOL", this.Statuses(101, 201, 301));
        Assert.True(this.d.CampaignService.HasClearedAllScenarios);
        Assert.False(this.d.CampaignService.HasClearedAllScenarioLevels);
        Assert.Equal("CCCCCCCCC", this.Statuses(101, 102, 103, 201, 202, 203, 301, 302, 303));
        Assert.True(this.d.CampaignService.HasClearedAllScenarioLevels);
    }

    [Fact]
    public void CategoryOpeningIsShownOnceButNotOnTheFirstAnswer()
    {
        ICampaignService campaign = this.d.CampaignService;
        // The first answer seen by a campaign service shows no opening effect. A fresh service
        // that first sees 101 and then 101 and 201 does show one.
        this.Statuses(101, 201);
        Assert.False(campaign.IsShowOpenEffectCampaignCategory());
        G.campaignService = campaign = new CampaignService();
        this.Statuses(101);
        this.Statuses(101, 201);
        Assert.True(campaign.IsShowOpenEffectCampaignCategory());
        Assert.Same(G.campaignMRepos[0], campaign.GetBeforeCategoryFromNewest(1));
        // Once the effect is marked as opened, it is not shown again.
        campaign.OpenEffectCampaignCategory();
        Assert.False(campaign.IsShowOpenEffectCampaignCategory());
    }

    [Fact]
    public void EventsRunOnlyInTheirPeriod()
    {
        this.Request(false);
        // Each period includes its start and excludes its end: 100 and 199 are inside, 99 and 200
        // are outside.
        foreach ((long now, bool running) in new[] { (99L, false), (100L, true), (199L, true), (200L, false) })
        {
            this.clock.Now = now;
            Assert.Equal(running, this.d.BattleService.GetBattleExpBonusEvent() != null);
            Assert.Equal(running, this.d.BattleService.GetResourceNotConsumeEvent(false) != null);
            Assert.Equal(running, this.d.CampaignService.IsEventModeNow);
            Assert.Equal(running, this.d.ChronicleService.Chronicle.IsDuringEvent);
        }
        Assert.False(this.d.ChronicleService.Chronicle.IsClose);
        // The chronicle counts as closed from its close_time of 300.
        this.clock.Now = 300;
        Assert.True(this.d.ChronicleService.Chronicle.IsClose);
    }
}
