using System.Linq;
using Daughters;
using Xunit;

public class GameTests
{
    [Fact]
    public void StartReachesJoga()
    {
        TestGame.Boot();
        Assert.Equal(new[] { "OpeningTop", "Joga" }, UISceneManager.Instance.Screens.Select(screen => screen.Name));
        Assert.IsType<OpeningCtrl>(Game.ActiveCtrl);
        Assert.Same(UISceneManager.Instance.Screens[0], UISceneManager.Instance.Root);
    }

    [Fact]
    public void ChangeSceneLeavesTheOpeningAndARebootStartsOver()
    {
        TestGame.Boot();
        Game.Instance.ChangeScene(SceneName.Home, true);
        Assert.Empty(UISceneManager.Instance.Screens);
        Assert.Equal((SceneName.Home, typeof(SceneCtrl)), (Game.Instance.Scene, Game.ActiveCtrl.GetType()));
        RebootController.Execute(true);
        TestGame.Run(1f);
        Assert.Equal(new[] { "OpeningTop", "Joga" }, UISceneManager.Instance.Screens.Select(screen => screen.Name));
    }
}
