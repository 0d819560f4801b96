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
    private class Clock : IClock
    {
        // 1 day 02:03:04 before the seeded events end.
        public long Now { get; set; } = 4102444800 - 93784;
    }

    private readonly Clock clock = new Clock();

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
        foreach (var field in JsonNode.Parse(worldMap.Replace('\'', '"')).AsObject().ToArray())
        {
            GameServer.State["worldMap"][field.Key] = field.Value?.DeepClone();
        }
        if (dominance == null)
        {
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
        return this.screen = UISceneManager.Instance.Screens.OfType<WorldMapScreen>().Single();
    }

    private T Part<T>(string path)
    {
        return this.screen.transform.FindChild(path).GetComponent<T>();
    }

    private GameObject Pin(string label)
    {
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
        Assert.Equal(new[] { "OpeningTop", "Joga", "WorldMapScreen", "EasyTutorialUI" }, Screens());
        Assert.False(UISceneManager.Instance.IsIndicatorShown);
        Assert.Equal("Play_BGM_WORLDMAP", SoundEngine.Posted.Last(name => name.StartsWith("Play_BGM")));
        Assert.True(this.screen.ReflushButton.activeSelf && this.Part<UIRect>("tierButton").gameObject.activeSelf);
        Assert.Equal((1f, "Bronze"), (this.screen.ReflushButton.GetComponent<UIRect>().alpha, this.Part<UILabel>("tierLabel").text));
        Assert.Equal(new Vector3(-260, -140), this.Map.transform.localPosition);
        Assert.Equal(new[] { "The Frontier", "The First Village", "The River Ford", "", "Aldric", "Brenna", "Cedric" }, this.Pins.GetComponentsInChildren<UILabel>().Select(pin => pin.text));
        Assert.Equal(new[] { "The River Ford", "The First Village" }, this.Part<WorldMapListCtrl>("list").GetComponentsInChildren<UILabel>(true).Select(cell => cell.text));

        this.Open("{'rivals': []}");
        Assert.False(this.screen.ReflushButton.activeSelf || this.Part<UIRect>("tierButton").gameObject.activeSelf);
        Assert.Equal("", this.Part<UILabel>("tierLabel").text);

        this.Open("{'rivals': [{'name': 'Tutor', 'is_tutorial': true}]}");
        Assert.False(this.screen.ReflushButton.activeSelf);
        Assert.Equal("WorldMapScreen", Top.Name);
        TestGame.Run(1.5f);
        Assert.Same(this.Pin("Tutor"), this.Pins.CurrentPin);
        Assert.Equal(new Vector3(100, 120), this.Map.transform.localPosition);

        this.Open("{}", "{'event_status': 'OPEN'}");
        Assert.False(this.screen.ReflushButton.activeSelf);
        Assert.Equal(new[] { "Now on", "Rank 0 (0 pt)" }, this.Part<Transform>("dominanceRoot").GetComponentsInChildren<UILabel>().Select(label => label.text));
    }

    [Fact]
    public void ChronicleAndDominanceMoveTheChronicleButtonDownAndBannersShowTheTimeLeft()
    {
        this.Open();
        UIRect chronicle = this.Part<UIRect>("chronicleButton");
        Assert.True(chronicle.gameObject.activeSelf && this.Part<Transform>("chronicleButton/lockIcon").gameObject.activeSelf);
        Assert.Equal((-120, -208, 30, 352), (chronicle.topAnchor.absolute, chronicle.bottomAnchor.absolute, chronicle.leftAnchor.absolute, chronicle.rightAnchor.absolute));
        Assert.Equal("Coming soon", this.Part<Transform>("dominanceRoot").GetComponentInChildren<WorldMapDominance>().GetComponentInChildren<UILabel>().text);
        Assert.Equal("1d 02:03:04 left", this.Part<UILabel>("expEventBanner/timeLabel").text);
        this.clock.Now += 1;
        TestGame.Run(0.5f);
        Assert.Equal("1d 02:03:03 left", this.Part<UILabel>("resourceNotConsumeEventBanner/timeLabel").text);

        this.Open("{'chronicle': null, 'exp_bonus_events': [], 'resource_not_consume_events': []}", null);
        chronicle = this.Part<UIRect>("chronicleButton");
        Assert.Equal((-20, -108), (chronicle.topAnchor.absolute, chronicle.bottomAnchor.absolute));
        Assert.DoesNotContain(true, new[] { "chronicleButton", "dominanceRoot", "expEventBanner", "resourceNotConsumeEventBanner" }.Select(name => this.Part<Transform>(name).gameObject.activeSelf));
    }
}
