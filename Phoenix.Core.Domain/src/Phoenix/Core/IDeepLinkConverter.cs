/*
 * Configured from an XML element or a JSON token, it turns deep-link strings into a
 * DeepLinkParsingResult and converts either config form to itself as a value converter.
 */
using Newtonsoft.Json.Linq;
using MvvmCross.Platform.Converters;
using System.Xml.Linq;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IDeepLinkConverter : IMvxValueConverter<JToken, IDeepLinkConverter>, IMvxValueConverter<XElement, IDeepLinkConverter>
    {
        Task<DeepLinkParsingResult> DeeplinkToNavPath(string deeplink);

        void SetupWithXMLConfig(XElement element);
        void SetupWithJSONConfig(JToken element);
    }
}
