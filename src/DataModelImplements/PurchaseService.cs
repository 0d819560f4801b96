/*
 * Implements the purchase service interface with no members of its own.
 */
namespace DataModelImplements
{
    using DataModel;

    public class PurchaseService : IPurchaseService
    {
    }
}
