namespace DataModel
{
    /// <summary>
    /// The client's data: the services that the login filled (D), what the player chooses before
    /// registering, and the tutorial's progress.
    /// </summary>
    public class Model
    {
        /// <summary>
        /// A login whose tutorial is not all done resumes after the battle tutorial, the first step that
        /// this client takes.
        /// </summary>
        public Model(AccountLoginResponse login)
        {
            this.D = new DataModelComposition(login);
            this.PreDataModel = new PreDataModel();
            this.TutorialModel = new TutorialModel();
            this.TutorialModel.Progress = login.person.tutorial_progress == TutorialProgress.COMPLETE_ALL_FOR_JP_ONLY ? TutorialModel.ProgressEnum.End : TutorialModel.ProgressEnum.BattleTutorialEnd;
        }

        public static Model Instance { get; internal set; }

        public DataModelComposition D { get; private set; }

        public PreDataModel PreDataModel { get; private set; }

        public TutorialModel TutorialModel { get; private set; }

        /// <summary>
        /// The sound banks come in the asset bundles: after a download the banks loaded before are
        /// dropped, so that the sounds load the new ones.
        /// </summary>
        public void ResetSoundBankNameCache()
        {
            Daughters.SoundManager.UnloadAllBank();
        }
    }
}
