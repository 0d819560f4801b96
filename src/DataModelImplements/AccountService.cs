/*
 * Implements the empty account service interface and holds no state.
 */
namespace DataModelImplements
{
    using DataModel;

    public class AccountService : IAccountService
    {
    }
}
