/*
 * Booting the game stacks the opening top and Joga screens, makes the opening controller active
 * and keeps the first screen as the root.
 */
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
}
