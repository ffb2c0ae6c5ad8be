/*
 * Enumerable key-value container with Set and a Get that takes a default.
 */
using System.Collections.Generic;

namespace Phoenix.Core
{
    public interface IPhxSimpleObjectContainer<K, V> : IEnumerable<KeyValuePair<K, V>>
    {
        void Set(K key, V value);
        V Get(K key, V defaultValue = default(V));
    }
}
