namespace DataModelImplements
{
    using DataModel;

    public class DominanceService : IDominanceService
    {
    }
}
