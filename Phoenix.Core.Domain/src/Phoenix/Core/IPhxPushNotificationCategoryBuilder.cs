/*
 * Converters are registered and removed by tag, and Build returns the category strings as an
 * array.
 */
namespace Phoenix.Core
{
    public interface IPhxPushNotificationCategoryBuilder
    {
        void RegisterConverter(IPhxPushNotificationCategoryConverter converter, string tag);

        void RemoveConverter(string tag);

        string[] Build();
    }
}
