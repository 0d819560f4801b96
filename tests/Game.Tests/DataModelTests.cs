/*
 * Tests the offline login response factory and how a DataModelComposition is built from it. Each
 * test pins the game clock to a fixed time and reloads master data. Timestamps in the response can
 * then be compared against a constant. Some tests clear G's static fields by reflection first, so
 * they prove that composition or remote setup fills those fields themselves.
 */
using System;
using System.Linq;
using System.Reflection;
using DataModel;
using DataModel.TroopsClasses;
using DataModelImplements;
using Xunit;

public class DataModelTests
{
    /// <summary>
    /// The fixed Unix-seconds time the clock returns; acquired_at and build_time are compared
    /// against it.
    /// </summary>
    private const long Now = 1700000000L;

    public DataModelTests()
    {
        G.Clock = new TestGame.FixedClock { Now = Now };
        MasterDataLoader.Load();
    }

    [Fact]
    public void FactoryBuildsOfflineLoginResponse()
    {
        AccountLoginResponseFactory factory = new AccountLoginResponseFactory();
        factory.AddHero(new HeroInstanceData(7, 3, 5, 40, 1));
        factory.AddDeck("Deck", new[] { 7 }, new[] { 2 });
        AccountLoginResponse response = factory.Create();
        Assert.Equal(TutorialProgress.COMPLETE_ALL_FOR_JP_ONLY, response.person.tutorial_progress);
        PersonPossession possession = response.interior.possession;
        // Every currency and resource of the default possession starts at 10000.
        Assert.All(new[] { possession.virtual_money, possession.wood, possession.stone, possession.gold, possession.food }, amount => Assert.Equal(10000, amount));
        Assert.Equal(new[] { 1, 2, 3, 4 }, response.interior.civilization.civilizations.Select(c => c.civilization_m_id));
        Assert.Equal(1, response.interior.civilization.civilization_m_id);
        PersonHero hero = Assert.Single(response.heroes);
        // acquired_at comes from the pinned clock, not from the hero data passed in.
        Assert.Equal((7L, 3, Now), (hero.id, hero.hero_m_id, hero.acquired_at));
        Assert.Equal(7L, Assert.Single(Assert.Single(response.decks).details).hero_id);
        Assert.Equal(19676, response.login_bonus_info.day_count);
    }

    [Fact]
    public void TownCenterIsBuilding1FinishedNowAndAddedBuildingsCountOn()
    {
        AccountLoginResponseFactory factory = new AccountLoginResponseFactory();
        // The first argument is the building class. The factory hands out ids after the town
        // centre's id 1, so the two added buildings get ids 2 and 3, and max_building_id is 3.
        factory.AddNewBuilding(2, 3, 4, 50L);
        factory.AddNewBuilding(2, 5, 6, 60L);
        // Class 1 is the town centre, which the factory adds itself, so adding another one throws.
        Assert.Throws<Exception>(() => factory.AddNewBuilding(1, 7, 8, 70L));
        Interior interior = factory.Create().interior;
        PersonBuilding townCenter = interior.buildings[0];
        // The town centre sits at (20, 20) and its build time is 300 seconds before Now.
        Assert.Equal((1, 1, 20, 20, Now - 300), (townCenter.id, townCenter.building_m_id, townCenter.x, townCenter.y, townCenter.build_time));
        Assert.Equal(new[] { 1, 2, 3 }, interior.buildings.Select(b => b.id));
        Assert.Equal(3, interior.max_building_id);
    }

    [Fact]
    public void AddDeckNumbersDecksAndMarksTheFavourite()
    {
        AccountLoginResponseFactory factory = new AccountLoginResponseFactory();
        factory.AddDeck("First", new[] { 1, 2 }, new[] { 3, 4 });
        factory.AddDeck("Second", new[] { 5 }, new[] { 6 });
        // Deck ids start at 1 and indexes at 0. The first added deck becomes the favourite.
        Assert.Equal(new[] { (1L, 0, true, "First"), (2L, 1, false, "Second") }, factory.Decks.Select(d => (d.id, d.index, d.is_favorite, d.name)));
        // Each detail pairs the hero and soldier type at the same position, so the second detail
        // is hero 2 with soldier type 4 at index 1.
        Assert.Equal(new[] { (2L, 4, 1) }, factory.Decks[0].details.Skip(1).Select(d => (d.hero_id, d.soldier_type_id, d.index)));
    }

    [Fact]
    public void FavoriteIndexAcceptsOnlyAnAddedDeck()
    {
        AccountLoginResponseFactory factory = new AccountLoginResponseFactory();
        // FavoriteIndex is range-checked against the decks added so far. With no decks, even 0
        // throws; with two, only 0 and 1 are accepted.
        Assert.Throws<IndexOutOfRangeException>(() => factory.FavoriteIndex = 0);
        factory.AddDeck("A", new int[0], new int[0]);
        factory.AddDeck("B", new int[0], new int[0]);
        Assert.Throws<IndexOutOfRangeException>(() => factory.FavoriteIndex = 5);
        Assert.Throws<IndexOutOfRangeException>(() => factory.FavoriteIndex = -1);
        factory.FavoriteIndex = 1;
        Assert.Equal(1, factory.FavoriteIndex);
    }

    [Fact]
    public void CreateWithoutClearedTutorialLeavesItIncomplete()
    {
        Assert.Equal(TutorialProgress.INCOMPLETE, new AccountLoginResponseFactory().Create(false).person.tutorial_progress);
    }

    [Fact]
    public void CompositionHandsTheLoginResponseToEveryService()
    {
        AccountLoginResponseFactory factory = new AccountLoginResponseFactory { Resource = new ResourceSet(1, 2, 3, 4) };
        factory.AddNewBuilding(2, 3, 4, 50L);
        AccountLoginResponse response = factory.Create();
        // Every static field of G is nulled and master data reloaded, so the non-null checks below
        // can only pass if the composition set the values itself.
        Assert.All(typeof(G).GetFields(), f => f.SetValue(null, null));
        MasterDataLoader.Load();
        DataModelComposition composition = new DataModelComposition(response);
        // These two properties are left out of the non-null check.
        string[] unloaded = { "Parameter", "ParameterOverride" };
        foreach (PropertyInfo property in typeof(DataModelComposition).GetProperties().Where(p => !unloaded.Contains(p.Name)))
        {
            Assert.True(property.GetValue(composition) != null, property.Name);
        }
        IPlayerService player = composition.PlayerService;
        // ResourceSet(1, 2, 3, 4) shows up as food, wood, stone and gold, in that order.
        Assert.Equal((1, 2, 3, 4), (player.Food, player.Wood, player.Stone, player.Gold));
        Assert.Equal(new[] { 1, 2 }, composition.City.GetBuildingIds());
        Assert.Equal(2, composition.City.GetBuilding(2).BuildingClassId);
    }

    [Fact]
    public void ApplyAccountLoginResponseReplacesOnlyLoginBoundServices()
    {
        DataModelComposition composition = new DataModelComposition(new AccountLoginResponseFactory().Create());
        // These eight services must be new objects after applying a second login response. The
        // three in others must be the same objects as before.
        Func<DataModelComposition, object>[] loginBound = { d => d.PlayerService, d => d.City, d => d.DeckService, d => d.BattleService, d => d.AllianceService, d => d.ArenaBattleService, d => d.ChatService, d => d.DominanceService };
        Func<DataModelComposition, object>[] others = { d => d.LogService, d => d.CampaignService, d => d.TextService };
        object[] before = loginBound.Concat(others).Select(get => get(composition)).ToArray();
        composition.ApplyAccountLoginResponse(new AccountLoginResponseFactory().Create());
        object[] after = loginBound.Concat(others).Select(get => get(composition)).ToArray();
        Assert.All(Enumerable.Range(0, loginBound.Length), i => Assert.NotSame(before[i], after[i]));
        Assert.All(Enumerable.Range(loginBound.Length, others.Length), i => Assert.Same(before[i], after[i]));
    }

    [Fact]
    public void SetUpFillsEveryRemoteClient()
    {
        // This picks only the fields whose type lives in the remote implementation namespace.
        // Nulling them first proves that SetUp assigns all 27, each with an object of exactly the
        // field's type.
        FieldInfo[] remotes = typeof(G).GetFields().Where(f => f.FieldType.Namespace == "DataModelRemoteImplements").ToArray();
        Assert.All(remotes, f => f.SetValue(null, null));
        DataModelRemoteLoader.SetUp();
        Assert.Equal(27, remotes.Length);
        Assert.All(remotes, f => Assert.IsType(f.FieldType, f.GetValue(null)));
    }
}
