/*
 * Registers tag converters under tag names, removes them by tag, and builds push tags as a string
 * array or a dictionary.
 */
using System.Collections.Generic;

namespace Phoenix.Core
{
    public interface IPhxPushNotificationTagsBuilder
    {
        void RegisterConverter(IPhxPushNotificationTagConverter converter, string tag);
        void RemoveConverter(string tag);
        string[] BuildStringArray();
        Dictionary<string, string> BuildDictionary();
    }
}
