namespace Phoenix.Core
{
    /// <summary>
    /// The result of reading a deep link.
    /// </summary>
    public class DeepLinkParsingResult
    {
    }
}
