/*
 * Produces push notification tags as a sequence or as a string dictionary.
 */
using System.Collections.Generic;

namespace Phoenix.Core
{
    public interface IPhxPushNotificationTagConverter
    {
        IEnumerable<string> Convert();
        Dictionary<string, string> ConvertToDictionary();
    }
}
