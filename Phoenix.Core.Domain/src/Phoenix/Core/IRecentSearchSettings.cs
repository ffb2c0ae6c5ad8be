/*
 * Settings holding a list of recent searches of type T, with add and clear.
 */
using System.Collections.Generic;

namespace Phoenix.Core
{
  public interface IRecentSearchSettings<T> : ISettings
  {
    IList<T> GetRecentSearches();
    void ClearRecentSearches();
    void AddRecentSearch(T search);
  }
}
