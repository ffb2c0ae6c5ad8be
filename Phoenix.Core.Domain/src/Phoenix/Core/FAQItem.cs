namespace Phoenix.Core
{
    /// <summary>
    /// A question and answer of the help pages.
    /// </summary>
    public class FAQItem
    {
    }
}
