/*
 * Builds the push-notification user categories asynchronously.
 */
using Plugin.AzurePushNotification.Abstractions;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IPhxNotificationUserCategoryBuilder
    {
        Task<NotificationUserCategory[]> BuildAsync();
    }
}
