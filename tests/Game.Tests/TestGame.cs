using DataModel;
using DataModelImplements;
using Daughters;
using UnityEngine;

/// <summary>
/// Boots the game as the engine would and runs frames; tests of every job start here.
/// </summary>
public static class TestGame
{
    public class FixedClock : IClock
    {
        public long Now { get; set; }
    }

    /// <summary>
    /// A clean start; progress, when given, replaces the login's tutorial progress before the opening starts.
    /// </summary>
    public static Game Boot(TutorialModel.ProgressEnum? progress = null)
    {
        GameServer.Reset();
        G.Clock = new SystemClock();
        RebootController.Execute(true);
        if (progress != null)
        {
            Model.Instance.TutorialModel.Progress = progress.Value;
        }
        Run(1f);
        return Game.Instance;
    }

    /// <summary>
    /// Runs frames of a tenth of a second for that many seconds.
    /// </summary>
    public static void Run(float seconds)
    {
        for (float time = 0f; time < seconds; time += 0.1f)
        {
            Player.Step(0.1f);
        }
    }
}
