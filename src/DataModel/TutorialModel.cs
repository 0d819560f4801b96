namespace DataModel
{
    using System.Collections.Generic;

    public class TutorialModel
    {
        public enum ProgressEnum
        {
            BattleTutorialEnd,
            InputPlayerInfo,
            End
        }

        public TutorialModel.ProgressEnum Progress { get; set; }

        /// <summary>
        /// The one-page tutorials that the player has seen, by image.
        /// </summary>
        public HashSet<string> ShownEasyTutorials { get; } = new HashSet<string>();
    }
}
