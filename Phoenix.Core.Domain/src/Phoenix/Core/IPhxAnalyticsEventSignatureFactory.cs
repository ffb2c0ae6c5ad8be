/*
 * Builds an event signature from its own JSON configuration plus a token of common parameters.
 */
using Newtonsoft.Json.Linq;

namespace Phoenix.Core
{
    public interface IPhxAnalyticsEventSignatureFactory
    {
        IPhxAnalyticsEventSignature CreateEventSignatureForConfig(JToken signatureConfig, JToken commonParameters);
    }
}
