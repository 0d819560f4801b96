namespace DataModelImplements
{
    using DataModel;

    public class TextService : ITextService
    {
    }
}
