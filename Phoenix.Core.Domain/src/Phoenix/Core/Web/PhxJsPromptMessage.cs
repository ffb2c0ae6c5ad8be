namespace Phoenix.Core.Web
{
    /// <summary>
    /// A prompt raised by a web page.
    /// </summary>
    public class PhxJsPromptMessage
    {
    }
}
