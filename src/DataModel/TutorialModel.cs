namespace DataModel
{
    public class TutorialModel
    {
        public enum ProgressEnum
        {
            BattleTutorialEnd,
            InputPlayerInfo,
            End
        }

        public TutorialModel.ProgressEnum Progress { get; set; }
    }
}
