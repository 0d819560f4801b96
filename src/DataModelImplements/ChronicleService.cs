namespace DataModelImplements
{
    using DataModel;

    public class ChronicleService : IChronicleService
    {
    }
}
