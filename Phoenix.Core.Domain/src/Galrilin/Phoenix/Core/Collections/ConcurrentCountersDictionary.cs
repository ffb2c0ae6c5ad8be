/*
 * Keeps one integer counter per key, and every read and update happens under a single private lock
 * so several threads can count at once. Increment creates a missing key at 1. Decrement either
 * removes a key once it reaches zero or below, or lets its count go negative.
 */
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Collections
{
    public class ConcurrentCountersDictionary<T>
    {
        public int Count
        {
            get
            {
                lock (_Lock)
                {
                    return _Dict.Count;
                }
            }
        }

        private readonly Dictionary<T, int> _Dict = new Dictionary<T, int>();
        private readonly object _Lock = new object();

        /// <summary>
        /// Throws for a key that has no counter. Contains and this getter each take the lock
        /// separately, so another thread can remove the key between the two calls.
        /// </summary>
        public int this[T item]
        {
            get
            {
                lock (_Lock)
                {
                    return _Dict[item];
                }
            }
        }

        public bool Contains(T item)
        {
            lock (_Lock)
            {
                return _Dict.ContainsKey(item);
            }
        }

        public int Increment(T item)
        {
            int count = 0;
            lock (_Lock)
            {
                if (_Dict.ContainsKey(item))
                {
                    count = _Dict[item];
                }
                _Dict[item] = ++count;
            }
            return count;
        }

        /// <summary>
        /// With removeIfZero true, a key going from 1 to 0 is removed and 0 is returned, and a
        /// missing key returns 0 without being added. With it false, a missing key is stored as -1
        /// and keys are never removed.
        /// </summary>
        public int Decrement(T item, bool removeIfZero)
        {
            int count = 0;
            lock (_Lock)
            {
                if (_Dict.ContainsKey(item))
                {
                   _Dict[item] = count = _Dict[item] - 1;
                    if (count <= 0 && removeIfZero)
                    {
                        _Dict.Remove(item);
                    }
                }
                else if (!removeIfZero)
                {
                    _Dict[item] = --count;
                }
            }
            return count;
        }
    }
}
