/*
 * Stores an object and returns a string key, which TryGetAndClear later takes to read it back.
 */
using Phoenix.Core;
using System;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IPhxNavigationCache
    {
        Task<String> SetAsync<T>(T obj);

        Task<T> TryGetAndClear<T>(String key);
    }
}
