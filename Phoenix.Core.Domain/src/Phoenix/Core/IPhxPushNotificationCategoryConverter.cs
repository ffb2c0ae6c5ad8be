/*
 * Yields a sequence of push-notification category strings.
 */
using System;
using System.Collections.Generic;

namespace Phoenix.Core
{
    public interface IPhxPushNotificationCategoryConverter
    {
        IEnumerable<string> Convert();
    }
}
