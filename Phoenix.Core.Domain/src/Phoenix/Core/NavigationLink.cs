namespace Phoenix.Core
{
    /// <summary>
    /// A named link to a navigation target.
    /// </summary>
    public class NavigationLink
    {
        public NavigationLink(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public string Target { get; set; }
    }
}
