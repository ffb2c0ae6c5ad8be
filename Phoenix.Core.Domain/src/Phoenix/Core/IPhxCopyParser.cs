/*
 * Finds a service's copy and FAQ nodes in a JSON root, and parses copy into formatted text stored
 * under two levels of string keys.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Phoenix.Core
{
    public interface IPhxCopyParser
    {
        Dictionary<string, Dictionary<string, IFormattedText>> ParseCopy (JToken copyNode, IPhxStringInterpolator stringInterpolator);
        JToken GetCopyNode (JToken root, string serviceID);
        IEnumerable<JToken> GetFAQNodes (JToken root, string serviceID);
    }
}
