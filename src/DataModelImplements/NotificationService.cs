/*
 * Implements the notification service interface with no members of its own.
 */
namespace DataModelImplements
{
    using DataModel;

    public class NotificationService : INotificationService
    {
    }
}
