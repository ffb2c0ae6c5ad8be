/*
 * Decodes configuration file text into a string wrapped in a PhxResult.
 */
namespace Phoenix.Core
{
    public interface IPhxConfigurationFileDecoder
    {
        PhxResult<string> Decode(string content);
    }
}
