/*
 * Implements the inquiry service interface with no members of its own.
 */
namespace DataModelImplements
{
    using DataModel;

    public class InquiryService : IInquiryService
    {
    }
}
