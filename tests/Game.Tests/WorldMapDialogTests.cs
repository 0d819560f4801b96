/*
 * Drives the world map's dialogs through the booted test game: the refresh-cost confirmation, the
 * buying dialog it leads to when resources fall short, the scenario detail screen and the
 * full-screen effect overlay. Each test boots in the constructor, which remembers the scene node
 * then on top so a test can check that closing a dialog returns to it. WorldMap seeds the game
 * server's world map state and requests it before a dialog that reads it is shown. Each show is
 * followed by TestGame.Run so the dialog finishes loading before its parts are read.
 */
using System.Linq;
using System.Text.Json.Nodes;
using DataModel;
using UnityEngine;
using Xunit;

public class WorldMapDialogTests
{
    /// <summary>
    /// Scene node on top right after boot; closing any dialog a test opens must bring this node
    /// back to the top.
    /// </summary>
    private readonly UISceneNode below;

    public WorldMapDialogTests()
    {
        TestGame.Boot();
        this.below = UISceneManager.Instance.Top;
    }

    /// <summary>
    /// Asks for the world map, after logging in again with these resources when given: the refresh
    /// costs 500, and the first scenario's easy level is cleared.
    /// </summary>
    private static void WorldMap(ResourceSet resources = null)
    {
        if (resources != null)
        {
            // A new composition over a fresh login response replaces the player's resources, so
            // the dialogs read these amounts instead of the default 10000 wood and stone seen in
            // the first cost test.
            new DataModelComposition(new AccountLoginResponseFactory { Resource = resources }.Create());
        }
        // The server state is written before the request, so the model receives this cost and this
        // cleared list.
        GameServer.State["worldMap"]["cost"] = 500;
        GameServer.State["worldMap"]["cleared_levels"] = new JsonArray(101);
        Model.Instance.D.BattleService.WorldMap(false, () => { }, null);
    }

    private static string Text(Component screen, string child)
    {
        return screen.transform.FindChild(child).GetComponent<UILabel>().text;
    }

    private static T[] Children<T>(Component screen, string name)
    {
        // Only direct children are scanned, in order, so a nested part with the same name is never
        // matched.
        return Enumerable.Range(0, screen.transform.childCount).Select(screen.transform.GetChild).Where(child => child.name == name).Select(child => child.GetComponent<T>()).ToArray();
    }

    private static WorldMapRevivalChangeComfirm ShowCost(System.Action callback)
    {
        WorldMapRevivalChangeComfirm.Show(callback);
        // 0.3 s of game time lets the dialog finish opening before it is asserted to be on top.
        TestGame.Run(0.3f);
        return Assert.IsType<WorldMapRevivalChangeComfirm>(UISceneManager.Instance.Top);
    }

    [Fact]
    public void CostDialogWithEnoughResourcesClosesAndRunsTheCallbackOnOk()
    {
        WorldMap();
        int confirmed = 0;
        WorldMapRevivalChangeComfirm dialog = ShowCost(() => confirmed++);
        Assert.Equal(new[] { "500", "10000", "10000" }, new[] { "costLabel", "currentWoodCost", "currentStoneCost" }.Select(name => Text(dialog, name)));
        Assert.All(dialog.GetComponentsInChildren<UILabelAOE>(), label => Assert.Equal(UILabelAOE.FontColorType.Brown, label.FontColor));
        // With enough resources, OK closes the dialog and runs the callback exactly once.
        dialog.OkButtonClick();
        Assert.Equal(1, confirmed);
        Assert.Same(this.below, UISceneManager.Instance.Top);
        // Back closes a second dialog without running its callback, so the count stays at 1.
        ShowCost(() => confirmed++).OnBackKey();
        Assert.Same(this.below, UISceneManager.Instance.Top);
        Assert.Equal(1, confirmed);
    }

    [Fact]
    public void CostDialogShortOfResourcesAsksToBuyEachShortfallAndThenChecksAgain()
    {
        // Food, wood, stone and gold, in the order their labels are read below, set against the
        // 500 cost.
        WorldMap(new ResourceSet(100, 600, 300, 500));
        int confirmed = 0;
        WorldMapRevivalChangeComfirm dialog = ShowCost(() => confirmed++);
        Assert.Equal(new[] { "100", "600", "300", "500" }, new[] { "currentFoodCost", "currentWoodCost", "currentStoneCost", "currentGoldCost" }.Select(name => Text(dialog, name)));
        var colors = new[] { "currentFoodCost", "currentWoodCost", "currentStoneCost", "currentGoldCost" }.Select(name => dialog.transform.FindChild(name).GetComponent<UILabel>().color);
        // Red marks an amount below the 500 cost (food 100, stone 300); brown marks one that
        // covers it (wood 600, gold exactly 500).
        Assert.Equal(new[] { new Color(0.9f, 0.15f, 0.1f), new Color(0.4f, 0.25f, 0.1f), new Color(0.9f, 0.15f, 0.1f), new Color(0.4f, 0.25f, 0.1f) }, colors);
        dialog.OkButtonClick();
        TestGame.Run(0.3f);
        SimpleBuyingDialog buying = Assert.IsType<SimpleBuyingDialog>(UISceneManager.Instance.Top);
        // The buying dialog lists each shortfall, floored at zero: 500-100=400, 500-600 gives 0,
        // 500-300=200, 500-500=0.
        Assert.Equal(new[] { "400", "0", "200", "0" }, new[] { "foodLabel", "woodLabel", "stoneLabel", "goldLabel" }.Select(name => Text(buying, name)));
        // Closing it without buying brings the cost dialog back, and the callback still has not
        // run.
        buying.OnCloseButtonClick();
        TestGame.Run(0.3f);
        Assert.IsType<WorldMapRevivalChangeComfirm>(UISceneManager.Instance.Top);
        Assert.Equal(0, confirmed);
    }

    [Fact]
    public void ScenarioDetailShowsEachDifficultyAndItsRewardsAndOpensTheBattlePreparation()
    {
        WorldMap();
        ICampaignScenario scenario = Model.Instance.D.CampaignService.CampaignCategories[0].Scenarios[0];
        WorldMapScenarioDetailScreen.Show(scenario);
        // The indicator shows while the screen loads, before any game time has passed.
        Assert.True(UISceneManager.Instance.IsIndicatorShown);
        TestGame.Run(0.5f);
        Assert.True(new[] { "building-civ0.unity3d|BuildingAtlas-civ0", "building-civ1.unity3d|BuildingAtlas-civ1", "Prefabs/Atlas/ui-CommanderThumbnailAtlas" }.All(path => ResourceManager.ReserveIfContains(path)));
        WorldMapScenarioDetailScreen screen = Assert.IsType<WorldMapScenarioDetailScreen>(UISceneManager.Instance.Top);
        Assert.Equal(("1-1", "Drive the raiders out."), (screen.Name, Text(screen, "DescLabel")));
        // Each difficulty's cleared and locked marks, its button's state and its random-reward label.
        Assert.Equal("TF TT 1 FF TT 0 FT FF 0", string.Join(" ", new[] { "easy", "normal", "hard" }.Select(level =>
        {
            // Per level, each mark gives T or F by activeSelf, then the button's enabled and
            // bright flags, then the count of active random-reward labels; with only the easy
            // level cleared, easy reads TF TT 1 and hard reads FT FF 0 with its button disabled
            // and dim.
            UIButtonAOE button = Children<UIButtonAOE>(screen, level + "Button")[0];
            return string.Concat(Children<Transform>(screen, level + "Objects").Select(mark => mark.gameObject.activeSelf ? 'T' : 'F')) + " " + (button.isEnabled ? "T" : "F") + (button.bright ? "T" : "F")
                + " " + Children<Transform>(screen, "random" + char.ToUpper(level[0]) + level.Substring(1) + "Label").Count(label => label.gameObject.activeSelf);
        })));
        UIWidget rewards = Children<UIWidget>(screen, "rewardNormal")[0];
        UISprite[] icons = rewards.GetComponentsInChildren<UISprite>();
        // Icons sit on an 86-unit grid, three per row: x 40, 126, 212 and y -40, -126; the zero z
        // is cut from each position string.
        Assert.Equal("(40, -40) (126, -40) (212, -40) (40, -126) (126, -126)", string.Join(" ", icons.Select(icon => icon.transform.parent.localPosition.ToString().Replace(", 0)", ")"))));
        // The fifth icon's depth is one above the reward widget, so it draws over it.
        Assert.Equal(("building-2", 80, rewards.depth + 1), (icons[4].spriteName, icons[4].height, icons[4].depth));
        // Choosing normal opens battle preparation for that level of the scenario, outside event
        // mode.
        screen.OnNormalClick();
        TestGame.Run(0.5f);
        BattlePreparationScreen preparation = Assert.IsType<BattlePreparationScreen>(UISceneManager.Instance.Top);
        Assert.Equal((scenario.Normal, "map-001", "The First Village", false), (preparation.Level, preparation.Map, Text(preparation, "subjectLabel"), preparation.IsEventMode));
    }

    [Fact]
    public void OverlayShowsTheTitleEffectAndATapOrBackRunsTheCallbackOnce()
    {
        int ended = 0;
        WorldMapEffectUI.ShowCampaignAllCleared(() => ended++);
        // The indicator stays up until the overlay has loaded.
        Assert.True(UISceneManager.Instance.IsIndicatorShown);
        TestGame.Run(0.5f);
        WorldMapEffectUI overlay = Assert.IsType<WorldMapEffectUI>(UISceneManager.Instance.Top);
        Animation title = overlay.GetComponentInChildren<Animation>();
        Assert.Equal("bt009_anim", title.clip);
        Assert.All(title.GetComponentsInChildren<UILabel>(), label => Assert.Equal(("Campaign Cleared", 48), (label.text, label.fontSize)));
        Assert.Equal(new[] { "You have cleared every scenario of the campaign.", "Tap to continue" }, new[] { "textAreaLabel", "tapButtonLabel" }.Select(name => overlay.transform.FindChild(name).GetComponent<UILabel>().text));
        Assert.Equal("ui-bg-campaign-clear.unity3d|ui-bg-campaign-clear", overlay.GetComponentInChildren<UITexture>().mainTexture.name);
        Assert.Equal("Play_UI_OPEN_ASYNCHRONOUS", SoundEngine.Posted.Last());
        TestGame.Run(1f);
        // After a further second the title's clip has been cleared.
        Assert.Null(title.clip);
        // A tap runs the callback once and removes the overlay, leaving the earlier top node.
        overlay.OnScreenTapped();
        Assert.Equal(1, ended);
        Assert.Same(this.below, UISceneManager.Instance.Top);
        WorldMapEffectUI.ShowAsyncUnlocked(() => ended++);
        TestGame.Run(1f);
        Assert.Equal("Conquest Unlocked", UISceneManager.Instance.Top.GetComponentInChildren<Animation>().GetComponentInChildren<UILabel>().text);
        // Back acts like a tap on this second overlay: the callback runs again and the node below
        // returns.
        UISceneManager.Instance.BackKey();
        Assert.Equal(2, ended);
        Assert.Same(this.below, UISceneManager.Instance.Top);
    }
}
