/*
 * Tests the loading-story screen. It downloads asset bundles from the local test server into the
 * cache while it cycles through civilization pages. Open shows the screen and lets four 0.1 s
 * frames run so it is on the stack. The helpers then read labels, progress bars and textures by
 * child path. The completed counter records how often the onComplete callback ran: only after the
 * success dialog's OK, never after a failure.
 */
using System;
using System.IO;
using System.Linq;
using DataModel;
using Daughters;
using UnityEngine;
using Xunit;

public class LoadingStoryScreenTests
{
    private int completed;

    /// <summary>
    /// Four frames are enough for Show to push the screen; Single fails if it was pushed zero or
    /// several times.
    /// </summary>
    private LoadingStoryScreen Open(params string[] files)
    {
        LoadingStoryScreen.Show(files, () => this.completed++);
        for (int frame = 0; frame < 4; frame++)
        {
            Player.Step(0.1f);
        }
        return UISceneManager.Instance.Screens.OfType<LoadingStoryScreen>().Single();
    }

    private static T Part<T>(Component screen, string name)
    {
        return screen.transform.FindChild(name).GetComponent<T>();
    }

    private static string[] Texts(Component screen, params string[] labels)
    {
        return labels.Select(name => Part<UILabel>(screen, name).text).ToArray();
    }

    /// <summary>
    /// This reads the first label of the top screen, which is where the tests look for a dialog's
    /// message.
    /// </summary>
    private static string Message
    {
        get { return UISceneManager.Instance.Top.GetComponentsInChildren<UILabel>()[0].text; }
    }

    private static string[] Screens
    {
        get { return UISceneManager.Instance.Screens.Select(screen => screen.Name).ToArray(); }
    }

    [Fact]
    public void TwoBundlesArriveInTheCacheWithProgressThenTheCompletionDialogsOkRunsOnCompleteOnce()
    {
        TestGame.Boot();
        string cached = Path.Combine(Application.temporaryCachePath, "sound-bank.unity3d");
        Directory.CreateDirectory(Application.temporaryCachePath);
        // The cached copy is deleted first, so its content after the run can only come from this
        // download.
        File.Delete(cached);
        LoadingStoryScreen screen = Open("ui-background.unity3d", "sound-bank.unity3d");
        Assert.Equal("Files 1 / 2", Texts(screen, "labelStatus")[0]);
        Assert.EndsWith(" B", Texts(screen, "speedLabel")[0]);
        // With one of two files done, the total bar is just over half.
        Assert.True(Part<UIProgressBar>(screen, "pbTotal").value is > 0.5f and < 0.52f);
        TestGame.Run(0.2f);
        Assert.Equal("The download is complete.", Message);
        Assert.Equal("Files 2 / 2", Texts(screen, "labelStatus")[0]);
        Assert.Equal(1f, Part<UIProgressBar>(screen, "pbTotal").value);
        Assert.Equal(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "AssetServer", "sound-bank.unity3d")), File.ReadAllText(cached));
        // The test expects the sound bank to be unloaded exactly once during the download.
        Assert.Equal(1, SoundEngine.BankUnloads);
        // onComplete has not run yet; it waits for the dialog's OK.
        Assert.Equal(0, this.completed);
        ((UICommonDialog)UISceneManager.Instance.Top).OnButtonClick(0);
        TestGame.Run(1f);
        Assert.Equal(new[] { "OpeningTop" }, Screens);
        Assert.Equal(1, this.completed);
    }

    [Fact]
    public void AFileMissingOnTheServerEndsInTheFailureDialogWhoseOkRebootsWithoutOnComplete()
    {
        Game game = TestGame.Boot();
        // The first file does not exist on the server, so the download fails.
        Open("ui-event.unity3d", "ui-background.unity3d");
        TestGame.Run(0.5f);
        Assert.Equal("The download failed. The game will start again.", Message);
        ((UICommonDialog)UISceneManager.Instance.Top).OnButtonClick(0);
        TestGame.Run(1f);
        // OK on the failure dialog starts a new Game instance back at the opening screens, and
        // onComplete is never called.
        Assert.NotSame(game, Game.Instance);
        Assert.Equal(new[] { "OpeningTop", "Joga" }, Screens);
        Assert.Equal(0, this.completed);
    }

    [Fact]
    public void ForAPlayerInTheTutorialTheScreenWaitsForTheOpeningMovie()
    {
        TestGame.Boot(TutorialModel.ProgressEnum.BattleTutorialEnd);
        LoadingStoryScreen screen = Open("ui-background.unity3d");
        TestGame.Run(2f);
        Assert.Same(screen, UISceneManager.Instance.Top);
        // During the tutorial the status and speed labels stay empty and the opening movie plays.
        // The completion dialog only appears once the movie's time has passed, and IsNeedMoviePlay
        // is then cleared.
        Assert.Equal(new[] { "", "" }, Texts(screen, "labelStatus", "speedLabel"));
        Assert.True(Part<MoviePlayer>(screen, "bgObj/OpeningMovie").isPlaying);
        TestGame.Run(1.5f);
        Assert.Equal("The download is complete.", Message);
        Assert.False(((OpeningCtrl)Game.ActiveCtrl).IsNeedMoviePlay);
    }

    [Fact]
    public void ASwipeBackFromTheFirstCivilizationShowsTheLastAndTheTimerGoesOnFromTheLastToTheFirst()
    {
        TestGame.Boot();
        LoadingStoryScreen screen = Open();
        Assert.Equal(new[] { "Britons", "- 1 / 4 -" }, Texts(screen, "civiName", "pageNum"));
        // A swipe with positive x goes back a page, and from page 1 it wraps around to page 4. At
        // 0.4 s the name is still fading; by 2 s the fourth page is fully shown, with one swipe
        // sound.
        screen.OnSwipe(new Vector2(40f, 0f));
        TestGame.Run(0.4f);
        Assert.True(Part<UILabel>(screen, "civiName").alpha < 1f);
        TestGame.Run(1.6f);
        Assert.Equal(new[] { "Chinese", "Inventors whose walls stretch across mountains.", "- 4 / 4 -" }, Texts(screen, "civiName", "civiDescription", "pageNum"));
        Assert.Equal("ui-background.unity3d|bg-window-chinese", Part<UITexture>(screen, "background").mainTexture.name);
        Assert.Single(SoundEngine.Posted, name => name == "Play_UI_SWIPE");
        // After the swipe, the page stays for another 4.5 s. By 2.5 s after that, the timer has
        // moved it forward and wrapped it to page 1.
        TestGame.Run(4.5f);
        Assert.Equal("Chinese", Texts(screen, "civiName")[0]);
        TestGame.Run(2.5f);
        Assert.Equal(new[] { "Britons", "- 1 / 4 -" }, Texts(screen, "civiName", "pageNum"));
    }
}
