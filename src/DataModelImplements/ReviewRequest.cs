/*
 * Implements the review request interface with no members of its own.
 */
namespace DataModelImplements
{
    using DataModel;

    public class ReviewRequest : IReviewRequest
    {
    }
}
