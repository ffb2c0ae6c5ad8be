/*
 * Holds a deck's name, target and child names, and converts the deck into a NavigationLink.
 */
using System.Collections.Generic;

namespace Phoenix.Core
{
    public class NavigableDeck
    {
        public string Name { get; set; }
        public string Target { get; set; }

        public List<string> Children { get; set; }

        public NavigationLink ToNavigationLink()
        {
            // An empty or null Target falls back to Name, so Name "Intro" with Target "" links to
            // "Intro".
            var link = new NavigationLink(Name)
            {
                Target = string.IsNullOrEmpty(Target) ? Name : Target,
                Name = Name,
            };
            return link;
        }
    }
}
