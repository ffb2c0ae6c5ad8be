namespace Phoenix.Core
{
    /// <summary>
    /// The definition (quality) of content.
    /// </summary>
    public class ContentDefinition
    {
    }
}
