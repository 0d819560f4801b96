namespace DataModelImplements
{
    using DataModel;

    public class TutorialService : ITutorialService
    {
    }
}
