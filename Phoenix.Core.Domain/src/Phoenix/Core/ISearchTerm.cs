/*
 * A single search term string that can be read and set.
 */
namespace Phoenix.Core
{
  public interface ISearchTerm
  {
    string Term {get;set;}
  }
}
