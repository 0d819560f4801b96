/*
 * When the login's progress is BattleTutorialEnd, the opening moves the tutorial to
 * InputPlayerInfo, pushes the name registration screen and hides the indicator.
 */
using System.Linq;
using DataModel;
using Xunit;

public class OpeningTopTests
{
    [Fact]
    public void AfterTheBattleTutorialOpensNameRegistration()
    {
        TestGame.Boot(TutorialModel.ProgressEnum.BattleTutorialEnd);
        Assert.Equal(new[] { "OpeningTop", "NAME_REGISTRATION" }, UISceneManager.Instance.Screens.Select(screen => screen.Name));
        Assert.Equal(TutorialModel.ProgressEnum.InputPlayerInfo, Model.Instance.TutorialModel.Progress);
        Assert.False(UISceneManager.Instance.IsIndicatorShown);
    }
}
