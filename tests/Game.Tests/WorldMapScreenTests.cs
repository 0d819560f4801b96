/*
 * Opens the world map screen under a fixed clock and a seeded game server, then checks what it
 * shows and where its buttons lead. Open boots the game, writes the given world map and dominance
 * fields into the server state and calls Reopen. Reopen shows the screen, runs one second of game
 * time and keeps the single WorldMapScreen in the stack. Later helpers read that screen, so Open
 * or Reopen must come first. GetGuideTarget's array gives the pin controller at index 0 and the
 * map at index 1; dialogs are found as whatever sits on top of the scene manager.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using DataModel;
using DataModelImplements;
using Daughters;
using UnityEngine;
using Xunit;

public class WorldMapScreenTests
{
    // 1 day 02:03:04 before the seeded events end.
    private readonly TestGame.FixedClock clock = new TestGame.FixedClock { Now = 4102444800 - 93784 };

    private WorldMapScreen screen;

    private static UISceneNode Top
    {
        get { return UISceneManager.Instance.Top; }
    }

    private WorldMapPinCtrl Pins
    {
        get { return (WorldMapPinCtrl)((object[])this.screen.GetGuideTarget())[0]; }
    }

    private WorldMapCtrl Map
    {
        get { return (WorldMapCtrl)((object[])this.screen.GetGuideTarget())[1]; }
    }

    /// <summary>
    /// Boots, sets the game server's world map (a JSON object of the fields to replace) and
    /// dominance, then opens the world map and runs its loads.
    /// </summary>
    private WorldMapScreen Open(string worldMap = "{}", string dominance = "{}", WorldMapScreen.Mode mode = WorldMapScreen.Mode.Normal)
    {
        TestGame.Boot();
        G.Clock = this.clock;
        // Single quotes in the test strings are turned into double quotes so the text parses as
        // JSON; each given field replaces that field of the server's world map, and fields not
        // given are kept.
        foreach (var field in JsonNode.Parse(worldMap.Replace('\'', '"')).AsObject().ToArray())
        {
            // Each value is deep-cloned because a JsonNode that already belongs to the parsed
            // object cannot be attached to a second parent.
            GameServer.State["worldMap"][field.Key] = field.Value?.DeepClone();
        }
        if (dominance == null)
        {
            // A null dominance removes the whole entry, whereas "{}" merges no fields and leaves
            // the seeded entry in place.
            GameServer.State.Remove("dominance");
        }
        foreach (var field in JsonNode.Parse((dominance ?? "{}").Replace('\'', '"')).AsObject().ToArray())
        {
            GameServer.State["dominance"][field.Key] = field.Value?.DeepClone();
        }
        return this.Reopen(mode);
    }

    private WorldMapScreen Reopen(WorldMapScreen.Mode mode = WorldMapScreen.Mode.Normal)
    {
        WorldMapScreen.Show(mode);
        TestGame.Run(1f);
        // Single fails the test if the stack holds no world map screen or more than one.
        return this.screen = UISceneManager.Instance.Screens.OfType<WorldMapScreen>().Single();
    }

    private T Part<T>(string path)
    {
        return this.screen.transform.FindChild(path).GetComponent<T>();
    }

    private GameObject Pin(string label)
    {
        // Inactive pins are searched too, so a hidden pin can be checked; the label text must
        // match exactly one pin.
        return this.Pins.GetComponentsInChildren<UILabel>(true).Single(pin => pin.text == label).gameObject;
    }

    private static string Dialog()
    {
        return Top.transform.FindChild("messageLabel").GetComponent<UILabel>().text;
    }

    private static string[] Screens()
    {
        return UISceneManager.Instance.Screens.Select(screen => screen.Name).ToArray();
    }

    [Fact]
    public void OpensInEachStatusWithItsButtonsAndTheNewestScenarioInView()
    {
        this.Open();
        // A first visit stacks the tutorial overlay over the world map.
        Assert.Equal(new[] { "OpeningTop", "Joga", "WorldMapScreen", "EasyTutorialUI" }, Screens());
        Assert.False(UISceneManager.Instance.IsIndicatorShown);
        Assert.True(new[] { "worldmap-ground002.unity3d|worldmap-ground002", "worldmap-fog002.unity3d|worldmap-fog002", "building-civ1-age1.unity3d|BuildingAtlas-civ1-age1-1", "ui-tutorial-worldmap.unity3d|ui-tutorial-worldmap" }.All(path => ResourceManager.ReserveIfContains(path)));
        Assert.Equal("Play_BGM_WORLDMAP", SoundEngine.Posted.Last(name => name.StartsWith("Play_BGM")));
        Assert.True(this.screen.ReflushButton.activeSelf && this.Part<UIRect>("tierButton").gameObject.activeSelf);
        Assert.Equal((1f, "Bronze"), (this.screen.ReflushButton.GetComponent<UIRect>().alpha, this.Part<UILabel>("tierLabel").text));
        Assert.Equal(new Vector3(-260, -140), this.Map.transform.localPosition);
        // The fourth label is empty and comes before the rival names; the refresh test skips these
        // four.
        Assert.Equal(new[] { "The Frontier", "The First Village", "The River Ford", "", "Aldric", "Brenna", "Cedric" }, this.Pins.GetComponentsInChildren<UILabel>().Select(pin => pin.text));
        // The list puts the newest open scenario first.
        Assert.Equal(new[] { "The River Ford", "The First Village" }, this.Part<WorldMapListCtrl>("list").GetComponentsInChildren<UILabel>(true).Select(cell => cell.text));
        this.screen.OnDanRankClick();
        Assert.IsType<WorldMapTierDialog>(Top);

        // With no rivals and nothing cleared, the refresh and tier buttons are hidden and the tier
        // label is blank, while the tutorial still shows.
        this.Open("{'rivals': [], 'cleared_levels': []}");
        Assert.Equal("ui-tutorial-worldmap.unity3d|ui-tutorial-worldmap", Top.GetComponentInChildren<UITexture>().mainTexture.name);
        Assert.False(this.screen.ReflushButton.activeSelf || this.Part<UIRect>("tierButton").gameObject.activeSelf);
        Assert.Equal("", this.Part<UILabel>("tierLabel").text);

        // With only the tutorial rival no overlay shows; after 1.5 s the map has panned to (100,
        // 120) with the tutorial pin current, and it stays selected after closing and reopening.
        this.Open("{'rivals': [{'name': 'Tutor', 'is_tutorial': true}]}");
        Assert.False(this.screen.ReflushButton.activeSelf);
        Assert.Equal("WorldMapScreen", Top.Name);
        TestGame.Run(1.5f);
        Assert.Same(this.Pin("Tutor"), this.Pins.CurrentPin);
        Assert.Equal(new Vector3(100, 120), this.Map.transform.localPosition);
        TestGame.Run(1f);
        UISceneManager.Instance.CloseButton();
        this.Reopen();
        Assert.Same(this.Pin("Tutor"), this.Pins.CurrentPin);

        // An open dominance event with its start effect shows the dominance labels, and clicking
        // the effect leads to a tutorial with the event texture.
        this.Open("{}", "{'event_status': 'OPEN', 'start_effect': true}");
        Assert.False(this.screen.ReflushButton.activeSelf);
        Assert.Equal(new[] { "Now on", "Rank 0 (0 pt)" }, this.Part<Transform>("dominanceRoot").GetComponentsInChildren<UILabel>().Select(label => label.text));
        ((DominanceEffectUI)Top).OnClick();
        TestGame.Run(1f);
        Assert.Equal(new[] { "OpeningTop", "Joga", "WorldMapScreen", "EasyTutorialUI" }, Screens());
        Assert.Equal("ui-tutorial-event001.unity3d|ui-tutorial-event001", UISceneManager.Instance.Screens[3].GetComponentInChildren<UITexture>().mainTexture.name);
    }

    [Fact]
    public void ChronicleAndDominanceMoveTheChronicleButtonDownAndBannersShowTheTimeLeft()
    {
        this.Open();
        UIRect chronicle = this.Part<UIRect>("chronicleButton");
        Assert.True(chronicle.gameObject.activeSelf && this.Part<Transform>("chronicleButton/lockIcon").gameObject.activeSelf);
        Assert.Equal("ui-event.unity3d|btn-chronicle-001", this.Part<UITexture>("chronicleButton/buttonTexture").mainTexture.name);
        Assert.Equal((-120, -208, 30, 352), (chronicle.topAnchor.absolute, chronicle.bottomAnchor.absolute, chronicle.leftAnchor.absolute, chronicle.rightAnchor.absolute));
        Assert.Equal("Coming soon", this.Part<Transform>("dominanceRoot").GetComponentInChildren<WorldMapDominance>().GetComponentInChildren<UILabel>().text);
        // The banners count down from the fixed clock: 93784 s left reads 1d 02:03:04.
        Assert.Equal("1d 02:03:04 left", this.Part<UILabel>("expEventBanner/timeLabel").text);
        // A second added to the clock is picked up within 0.5 s of game time, seen here on the
        // other banner.
        this.clock.Now += 1;
        TestGame.Run(0.5f);
        Assert.Equal("1d 02:03:03 left", this.Part<UILabel>("resourceNotConsumeEventBanner/timeLabel").text);

        // Without chronicle, events or dominance, all four parts are hidden and the chronicle
        // anchors rise by 100 (-120 to -20, -208 to -108).
        this.Open("{'chronicle': null, 'exp_bonus_events': [], 'resource_not_consume_events': []}", null);
        chronicle = this.Part<UIRect>("chronicleButton");
        Assert.Equal((-20, -108), (chronicle.topAnchor.absolute, chronicle.bottomAnchor.absolute));
        Assert.DoesNotContain(true, new[] { "chronicleButton", "dominanceRoot", "expEventBanner", "resourceNotConsumeEventBanner" }.Select(name => this.Part<Transform>(name).gameObject.activeSelf));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void NewlyOpenedCategoryPlaysItsSequenceThenTheClearEffectUntilATapOrItsTimeAndIsMarkedShown(bool tap)
    {
        this.Open();
        ((EasyTutorialUI)Top).OnClick();
        UISceneManager.Instance.CloseButton();
        // Adding 201 to the cleared levels gives the reopened screen a newly opened category to
        // play.
        GameServer.State["worldMap"]["cleared_levels"] = new JsonArray(101, 201);
        this.Reopen();
        // Back dismisses the overlay shown on reopening, leaving the world map on top.
        UISceneManager.Instance.BackKey();
        Assert.Equal("WorldMapScreen", Top.Name);
        Assert.True(this.Pin("The First Village").activeSelf && !this.Pin("The Hill Fort").activeSelf && this.Map.GetComponentInChildren<UITexture>().alpha == 1f);
        // After 5.8 s the sequence has run: the old pin is hidden, the Highlands pin is current,
        // the map sits at (-420, -260) and the texture has faded to 0.
        TestGame.Run(5.8f);
        Assert.False(this.Pin("The First Village").activeSelf || UISceneManager.Instance.IsIndicatorShown);
        Assert.Equal((this.Pin("The Highlands"), new Vector3(-420, -260), 0f), (this.Pins.CurrentPin, this.Map.transform.localPosition, this.Map.GetComponentInChildren<UITexture>().alpha));
        Assert.True(this.Pin("The Hill Fort").activeSelf);
        TestGame.Run(0.6f);
        Assert.Equal("The Frontier cleared!", Top.GetComponentInChildren<UILabel>().text);
        Assert.Contains("Play_UI_MAP_NEWMAP_OPEN", SoundEngine.Posted);
        // The clear panel closes on a tap or by itself: still up 4.5 s later, gone one second
        // after that.
        if (tap)
        {
            ((ScreenClickPanel)Top).OnClick();
        }
        else
        {
            TestGame.Run(4.5f);
            Assert.Equal("ScreenClickPanel", Top.Name);
        }
        TestGame.Run(1f);
        Assert.Equal("WorldMapScreen", Top.Name);
        // The category is then marked shown, so the sequence does not play again.
        Assert.False(Model.Instance.D.CampaignService.IsShowOpenEffectCampaignCategory());
    }

    [Fact]
    public void AllClearedOverlayShowsOnce()
    {
        // With all three levels cleared, the all-cleared overlay comes up first.
        this.Open("{'cleared_levels': [101, 201, 301]}");
        ((WorldMapEffectUI)Top).OnScreenTapped();
        TestGame.Run(1f);
        Assert.IsType<WorldMapScreen>(Top);
        UISceneManager.Instance.CloseButton();
        this.Reopen();
        // On reopening, neither the overlay nor Joga is stacked, so the overlay is shown only
        // once.
        Assert.Equal(new[] { "OpeningTop", "WorldMapScreen", "EasyTutorialUI" }, Screens());
    }

    [Fact]
    public void RefreshChangesTheRivalsAtTheCostOrShowsTheServerError()
    {
        this.Open();
        // Confirming the cost fetches new rivals and charges the first resource, leaving 9500.
        this.screen.OnReflushClick();
        ((WorldMapRevivalChangeComfirm)Top).OkButtonClick();
        Assert.Equal(new[] { "Dagny", "Aldric", "Brenna" }, this.Pins.GetComponentsInChildren<UILabel>().Skip(4).Select(pin => pin.text));
        Assert.Equal("9500", UISceneManager.Instance.ResourcesUI.GetComponentsInChildren<UILabel>()[0].text);
        Assert.False(UISceneManager.Instance.IsIndicatorShown);

        // An empty rival list from the server ends in an error dialog instead of new pins.
        GameServer.State["worldMap"]["rivals"] = new JsonArray();
        this.screen.OnReflushClick();
        ((WorldMapRevivalChangeComfirm)Top).OkButtonClick();
        Assert.Equal("No rival was found. Try again later.", Dialog());
        ((UICommonDialog)Top).OnButtonClick(0);
        ((EasyTutorialUI)Top).OnClick();
        // After the error and the tutorial are dismissed, closing leaves only OpeningTop.
        UISceneManager.Instance.CloseButton();
        Assert.Equal(new[] { "OpeningTop" }, Screens());
    }

    [Theory]
    [InlineData("{'rivals': [{'name': 'Tutor', 'is_tutorial': true}]}", "Finish the battle tutorial first.")]
    [InlineData("{}", "Clear campaign scenario 2 \"The River Ford\" to unlock the chronicle.")]
    [InlineData("{'cleared_levels': [101, 201], 'chronicle': {'start_time': 4102444800, 'end_time': 4102444900, 'close_time': 4102444900, 'unlock_scenario_id': 2}}", "The chronicle is not running now.")]
    [InlineData("{'cleared_levels': [101, 201]}", null)]
    public void ChronicleButtonOpensTheListOrTellsWhyNot(string worldMap, string message)
    {
        // In the third case the chronicle's start_time lies 93784 s after the clock, so it is not
        // yet running.
        this.Open(worldMap);
        this.Part<ChronicleButtonCtrl>("chronicleButton").OnClick();
        // A null message means no dialog is read; the list screen must then hold the chronicle
        // service's own chronicle.
        Assert.Equal(message, message == null ? null : Dialog());
        Assert.Equal(message == null, Top is ChronicleScenarioListScreen && ((ChronicleScenarioListScreen)Top).Chronicle == Model.Instance.D.ChronicleService.Chronicle);
    }

    [Theory]
    [InlineData("ANNOUNCE", "The dominance event has not started yet.")]
    [InlineData("SUMMARY", "The results of the dominance event are being counted.")]
    [InlineData("CLOSED", "The dominance event has ended. Returning home.")]
    [InlineData("OPEN", null)]
    [InlineData("RESULT", null)]
    public void DominancePanelOpensItsInformationOrTellsWhyNot(string status, string message)
    {
        this.Open("{}", "{'event_status': '" + status + "', 'point': 40}");
        this.Part<Transform>("dominanceRoot").GetComponentInChildren<WorldMapDominance>().OnClick();
        if (message != null)
        {
            Assert.Equal(message, Dialog());
            ((UICommonDialog)Top).OnButtonClick(0);
            // Only the CLOSED status sends the game home once the dialog is dismissed.
            Assert.Equal(status == "CLOSED", Game.Instance.Scene == SceneName.Home);
            return;
        }
        Assert.Equal(40, ((DominanceInformationScreen)Top).DominanceData.Point);
        // Refreshing with the information screen open reports the event start only when the status
        // is OPEN.
        this.screen.OnReflushClick();
        ((WorldMapRevivalChangeComfirm)Top).OkButtonClick();
        Assert.Equal(status == "OPEN", Top is UICommonDialog && Dialog() == "The dominance event has started. Returning home.");
    }

    [Fact]
    public void BackClosesTheListThenThePinThenTheScreenAndCloseAfterABattleGoesHome()
    {
        this.Open();
        ((EasyTutorialUI)Top).OnClick();
        WorldMapListCtrl list = this.Part<WorldMapListCtrl>("list");
        list.OnListButtonClick();
        TestGame.Run(0.3f);
        // The open list fades the refresh button to 0; closing the list brings it back to 1.
        Assert.Equal(0f, this.screen.ReflushButton.GetComponent<UIRect>().alpha);
        list.OnCellClick(list.GetComponentInChildren<UILabel>().gameObject);
        TestGame.Run(1f);
        // The first cell is The River Ford, so its detail screen 1-2 opens.
        Assert.Equal("1-2", Top.Name);
        UISceneManager.Instance.BackKey();
        TestGame.Run(1f);
        UISceneManager.Instance.BackKey();
        TestGame.Run(0.3f);
        Assert.Equal(1f, this.screen.ReflushButton.GetComponent<UIRect>().alpha);
        this.Pins.OnPinClick(this.Pin("The River Ford"));
        TestGame.Run(1f);
        // Selecting a pin fades the chronicle button and opens that scenario's detail.
        Assert.Equal((0f, "1-2"), (this.Part<UIRect>("chronicleButton").alpha, Top.Name));
        UISceneManager.Instance.BackKey();
        TestGame.Run(1f);
        UISceneManager.Instance.BackKey();
        TestGame.Run(0.3f);
        // Two backs close the detail and clear the pin, restoring the chronicle button; two more
        // close the screen.
        Assert.Equal((null, 1f), (this.Pins.CurrentPin, this.Part<UIRect>("chronicleButton").alpha));
        UISceneManager.Instance.BackKey();
        UISceneManager.Instance.BackKey();
        Assert.Equal(new[] { "OpeningTop" }, Screens());

        // Opened again after closing with a pin selected, or with the list open (and a visit with no rival), it looks as at first.
        this.Reopen();
        this.Pins.OnPinClick(this.Pin("The Frontier"));
        TestGame.Run(1f);
        UISceneManager.Instance.CloseButton();
        this.Reopen();
        // A pin selected when the screen closed is not selected on the next visit.
        Assert.Equal((null, 1f, 1f), (this.Pins.CurrentPin, this.Part<UIRect>("chronicleButton").alpha, this.Part<Transform>("dominanceRoot").GetComponentInChildren<UIRect>().alpha));
        this.Part<WorldMapListCtrl>("list").OnListButtonClick();
        TestGame.Run(1f);
        UISceneManager.Instance.CloseButton();
        JsonNode rivals = GameServer.State["worldMap"]["rivals"];
        GameServer.State["worldMap"]["rivals"] = new JsonArray();
        this.Reopen();
        UISceneManager.Instance.CloseButton();
        // The rivals are restored after a visit with none, and the refresh button is fully visible
        // again.
        GameServer.State["worldMap"]["rivals"] = rivals;
        this.Reopen();
        Assert.Equal(1f, this.screen.ReflushButton.GetComponent<UIRect>().alpha);

        this.Open(mode: WorldMapScreen.Mode.BattleScene);
        // Opening from a battle unloads one sound bank, and closing goes to the home scene with an
        // empty stack.
        Assert.Equal(1, SoundEngine.BankUnloads);
        ((EasyTutorialUI)Top).OnClick();
        UISceneManager.Instance.CloseButton();
        Assert.Equal((SceneName.Home, 0), (Game.Instance.Scene, UISceneManager.Instance.Screens.Count));
    }
}
