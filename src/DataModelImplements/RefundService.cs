namespace DataModelImplements
{
    using DataModel;

    public class RefundService : IRefundService
    {
    }
}
