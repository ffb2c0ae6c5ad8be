namespace Phoenix.Core
{
    /// <summary>
    /// Kind of formatted text.
    /// </summary>
    public enum FormattedTextType
    {
    }
}
