namespace Phoenix.Core.API.Search
{
    /// <summary>
    /// A search term.
    /// </summary>
    public class SearchTerm
    {
    }
}
